using UnityEngine;

public class LogoEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// First shake after a random six to ten seconds.
		Invoke("ShakeOnce", Random.Range(6f, 10f));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void ShakeOnce()
	{
		iTween.ShakePosition(gameObject, iTween.Hash("x", 0.2f,
												 "time", 2f));
		
		// Reschedules itself, so the logo keeps shaking at random intervals for as long as it is
		// active.
		Invoke("ShakeOnce", Random.Range(6f, 10f));
	}
}
