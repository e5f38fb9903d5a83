using UnityEngine;

/// <summary>
/// Destroys its object once endtime seconds have passed.
/// </summary>
public class liziend : MonoBehaviour {
	public float endtime=0;
	private float timeid;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeid += Time.deltaTime;
		if (timeid > endtime) {
			Destroy(this.gameObject);
		}
	}
}
