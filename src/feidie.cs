using UnityEngine;

/// <summary>
/// Copies the current character's sprite onto this object when it spawns.
/// </summary>
public class feidie : MonoBehaviour {
	public GameObject dianshitor;
	// Use this for initialization
	void Start ()
	{

		dianshitor=Camera.main.gameObject;
		GetComponent<SpriteRenderer>().sprite=dianshitor.GetComponent<dianshi>().person.GetComponent<SpriteRenderer>().sprite;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
