/*
 * Slides a background between two pages at local x -960 and -2879 and keeps one falling meteor
 * going on whichever page is showing. in_direction drives Update: 1 moves left toward -2879, 2
 * moves right toward -960, and each slide ends by clamping to the exact page x and resetting to 0.
 * A horizontal drag sets the direction, as do questions and GameOver from outside. init must run
 * before the meteor cycle starts: each finished meteor tween schedules a replacement, which
 * reattaches the same handler to the new tween.
 */
using UnityEngine;
using System.Collections;

public class dragBG : UIDragDropItem
{
	
	public GameObject gobj_meteor;
	private TweenPosition twp_meteor;
	bool bo_isGameOver;


	/// <summary>
	/// 0 idle, 1 slide left, 2 slide right; public so other components can start a slide.
	/// </summary>
	public int in_direction;
	/// <summary>
	/// Cleared two seconds after GameOver; from then on drags are ignored.
	/// </summary>
	private bool bo_dragEnable=true;

	public void init()
	{
		in_direction=0;
		twp_meteor = gobj_meteor.GetComponent<TweenPosition>();
		EventDelegate.Add (twp_meteor.onFinished,OnFinished);
	}

	private void OnFinished()
	{
		StartCoroutine (delayMeteor());
	}

	/// <summary>
	/// Waits 3 or 4 whole seconds, and for a slide under way to end, then replaces the finished
	/// meteor with a fresh one on the current page.
	/// </summary>
	private IEnumerator delayMeteor()
	{
		int in_TempTime = randomMeteorTime ();

		yield return new WaitForSeconds (in_TempTime);
		// Spawning waits until no slide is running, so the x checks below see a clamped page
		// value.
		while(in_direction!=0)
		{
			yield return null;
		}

		float fl_TempX;
		GameObject gobj_TempMeteor;

		// The exact float comparison works because Update snaps x to -960 or -2879 at the end of
		// each slide; at any other x no new meteor is made and the current one is bound again.
		if(transform.localPosition.x==-960)
		{
			// With r in 0..959 the start x is 1097..2056, and the tween moves 2056 left and down
			// to y -300; for example, r=500 starts at 1556 and ends at -500.
			fl_TempX=2056-randomMeteorPosition();
			gobj_TempMeteor = (GameObject)Instantiate (Resources.Load ("Q/meteor"));
			gobj_TempMeteor.name = "meteor";
			gobj_TempMeteor.transform.parent=gobj_meteor.transform.parent.transform;
			gobj_TempMeteor.transform.localScale=Vector3.one;
			gobj_TempMeteor.transform.localPosition = new Vector3 (fl_TempX, 1965, 0);

			gobj_TempMeteor.GetComponent<TweenPosition>().from=gobj_TempMeteor.transform.localPosition;
			gobj_TempMeteor.GetComponent<TweenPosition>().to=new Vector3(gobj_TempMeteor.transform.localPosition.x-2056,-300);
			// The old meteor is destroyed only after the new one has taken its parent.
			Destroy(gobj_meteor);
			gobj_meteor=gobj_TempMeteor;
		}
		else if(transform.localPosition.x==-2879)
		{
			// Same as the first page shifted 2048 right, so x runs from 3145 to 4104, using a
			// second meteor prefab.
			fl_TempX=2056-randomMeteorPosition()+2048;
			gobj_TempMeteor = (GameObject)Instantiate (Resources.Load ("Q/meteor1"));
			gobj_TempMeteor.name = "meteor";
			gobj_TempMeteor.transform.parent=gobj_meteor.transform.parent.transform;
			gobj_TempMeteor.transform.localScale=Vector3.one;
			gobj_TempMeteor.transform.localPosition = new Vector3 (fl_TempX, 1965, 0);

			gobj_TempMeteor.GetComponent<TweenPosition>().from=gobj_TempMeteor.transform.localPosition;
			gobj_TempMeteor.GetComponent<TweenPosition>().to=new Vector3(gobj_TempMeteor.transform.localPosition.x-2056,-300);
			Destroy(gobj_meteor);
			gobj_meteor=gobj_TempMeteor;
		}
		twp_meteor = gobj_meteor.GetComponent<TweenPosition>();
		EventDelegate.Add (twp_meteor.onFinished,OnFinished);
	}

	private int randomMeteorTime()
	{
		// The integer overload excludes 5, so the pause is 3 or 4 seconds.
		return Random.Range (3, 5);
	}

	private float randomMeteorPosition()
	{
		// The integer overload gives 0..959, returned as a float.
		return Random.Range (0, 960);
	}

	public void GameOver()
	{
		bo_isGameOver=true;
		// Snaps back to the first page at 280 per frame; from -2879 that takes 7 frames, the last
		// one clamped to -960.
		in_direction = 2;
		StartCoroutine (GameOverDelay ());
	}

	private IEnumerator GameOverDelay()
	{
		yield return new WaitForSeconds (2.0f);
		bo_dragEnable=false;
		// The background then crawls left at 13 per frame, about 148 frames from -960; drags still
		// change direction until this point.
		in_direction=1;
	}

	// Update is called once per frame
	void Update () 
	{
		if(!bo_isGameOver)	// game playing
		{
			switch (in_direction) 
			{
				case 0:
					break;
				case 1:
					// start from -960
					transform.localPosition=new Vector3(transform.localPosition.x-80,transform.localPosition.y,transform.localPosition.z);
	
					// At 80 per frame a full 1919-unit slide takes 24 frames, the last one
					// clamped.
					if (transform.localPosition.x <= -2879) // end at -2879
					{
						in_direction = 0;
						transform.localPosition=new Vector3(-2879,transform.localPosition.y,transform.localPosition.z);
					}
					break;
				case 2:
					// start from -2879
					transform.localPosition=new Vector3(transform.localPosition.x+80,transform.localPosition.y,transform.localPosition.z);
	
					if (transform.localPosition.x >= -960) // end at -960
					{
						in_direction = 0;
						transform.localPosition=new Vector3(-960,transform.localPosition.y,transform.localPosition.z);
					}
					break;
			}
		}
		else
		{
			switch (in_direction) 
			{
				case 0:
					break;
				case 1:
					// start from -960
					transform.localPosition=new Vector3(transform.localPosition.x-13,transform.localPosition.y,transform.localPosition.z);
	
					if (transform.localPosition.x <= -2879) // end at -2879
					{
						in_direction = 0;
						transform.localPosition=new Vector3(-2879,transform.localPosition.y,transform.localPosition.z);
					}
					break;
				case 2:
					// start from -2879
					transform.localPosition=new Vector3(transform.localPosition.x+280,transform.localPosition.y,transform.localPosition.z);
	
					if (transform.localPosition.x >= -960) // end at -960
					{
						in_direction = 0;
						transform.localPosition=new Vector3(-960,transform.localPosition.y,transform.localPosition.z);
					}
					break;
			}
		}
	}
	
	protected override void OnDragDropMove (Vector2 delta)
	{
		if(bo_dragEnable)
		{
			// Drag steps within ±30 leave the current direction alone, so small movements neither
			// start nor stop a slide.
			if (delta.x > 30) 
			{
				in_direction = 2;
			} 
			else if (delta.x < -30) 
			{
				in_direction = 1;
			}
		}
	}
}
