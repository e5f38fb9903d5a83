/*
 * Picks a movie pair at random into cc.curmovie, plays that pair's first movie, then loads the
 * choice scene.
 */
using UnityEngine;

public class shiping1 : MonoBehaviour
{
		public string[] MovieArr = new string[]{
				"boygirl.mp4",
				"todonut.mp4",
				"girlgirl.mp4",
				"hudiejie.mp4",
				"boyboy.mp4",
				"passball.mp4"
		};

		// Use this for initialization
		void Start ()
		{
				cc.curmovie = Random.Range (0, 3);
				// All three branches do the same thing, so every value 0 to 2 leads to play1 and
				// then play2.
				if (cc.curmovie == 0) {
						play1 ();
						Invoke ("play2", 0.0001f);
				}	
				if (cc.curmovie == 1) {
						play1 ();
						Invoke ("play2", 0.0001f);
				}
				if (cc.curmovie == 2) {
						play1 ();
						Invoke ("play2", 0.0001f);
				}

		}

		private void play1 ()
		{
				cc.log (cc.curmovie * 2);
				Handheld.PlayFullScreenMovie (MovieArr [cc.curmovie * 2], Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		}

		private void play2 ()
		{
				Application.LoadLevel ("choice");

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
