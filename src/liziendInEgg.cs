using UnityEngine;

public class liziendInEgg : MonoBehaviour {
	
	//结束时间
	public float endtime;
	
	
	float timeid;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Removes its own object once the accumulated time passes endtime seconds.
		timeid += Time.deltaTime;
		
		if (timeid > endtime)
		{
			Destroy (this.gameObject);
		}
	}
}
