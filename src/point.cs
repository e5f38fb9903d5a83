using UnityEngine;

/// <summary>
/// Editor-only marker: draws an icon at this position in the scene view.
/// </summary>
public class point : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDrawGizmos ()
	{
		Gizmos.DrawIcon (transform.position, "item.png", true);	
	}
}
