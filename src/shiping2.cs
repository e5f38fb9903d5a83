/*
 * Plays the second movie of the pair in cc.curmovie, then returns to mainScene after one or two
 * seconds.
 */
using UnityEngine;

public class shiping2 : MonoBehaviour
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
				// curmovie 0 waits 1 second before leaving, 1 and 2 wait 2; any other value plays
				// nothing and stays in this scene.
				if (cc.curmovie == 0) {
						Invoke ("play2", 0);
						Invoke ("play3", 1);
				}
				if (cc.curmovie == 1) {
						Invoke ("play2", 0);
						Invoke ("play3", 2);
				}
				if (cc.curmovie == 2) {
						Invoke ("play2", 0);
						Invoke ("play3", 2);		
				}
	
		}
	private void play2 ()
	{
		Handheld.PlayFullScreenMovie (MovieArr[cc.curmovie*2+1], Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		
	}
	
	private void play3 ()
	{
		Application.LoadLevel ("mainScene");
	}
		// Update is called once per frame
		void Update ()
		{
	
		}
}
