using UnityEngine;

public class StartMovieScript : MonoBehaviour {
	void Start () {
		// On handheld devices this call blocks until the movie ends, so the level load below waits
		// for it.
		Handheld.PlayFullScreenMovie("loading.mov", Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		Application.LoadLevel("mainScene");
		}
	
	// Update is called once per frame
	void Update () {
	}
}
