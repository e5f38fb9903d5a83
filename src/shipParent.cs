/*
 * Runs the end-of-round sequence once the spaceship calls GameOver, as a chain of timed steps and
 * tween callbacks. The ship container flies right to x 2985 over four seconds. Half a second after
 * that, the donut is stopped and attracted, and the green light and think boxes scale in. When the
 * first think box's scale ends, the main background fades out, the container keeps moving right in
 * Update, and the second background matching the spaceship type fades in. When the fade ends, a
 * camera animation plays; then the picture box, white bars and second camera appear, and the
 * second music starts two seconds later.
 */
using UnityEngine;
using System.Collections;

public class shipParent : MonoBehaviour
{
	public GameObject gobj_donut;
	public GameObject gobj_greenLight;
	public GameObject gobj_thinkbox;
	public GameObject gobj_thinkbox2;
	public GameObject gobj_UIRoot;
	public GameObject gobj_spaceship;
	public GameObject gobj_bg2_0;
	public GameObject gobj_bg2_1;
	public GameObject gobj_bg2_2;
	public GameObject gobj_camera;
	public GameObject gobj_picBox;
	public GameObject gobj_whiteBar;
	public GameObject gobj_whiteBar2;
	public GameObject gobj_whiteBar3;
	public GameObject gobj_whiteBar4;
	public GameObject gobj_whiteSq;
	public GameObject gobj_BGM;
	public GameObject gobj_camera2;
	public GameObject gobj_BG;
	public GameObject gobj_shipContainer;
	
	bool bo_Move;
	
	public void GameOver()
	{
		// Added at game over; Style.Once plays the flight a single time over 4 s.
		gameObject.AddComponent<TweenPosition> ();
		transform.GetComponent<TweenPosition> ().style = UITweener.Style.Once;
		transform.GetComponent<TweenPosition> ().duration = 4.0f;
		transform.GetComponent<TweenPosition> ().from = transform.localPosition;
		transform.GetComponent<TweenPosition> ().to = new Vector3 (2985, transform.localPosition.y, transform.localPosition.z);
		
		gobj_spaceship.GetComponent<spaceship> ().stopFireAudio ();
		PlaySoundByName (this.gameObject.transform.GetComponent<AudioSource> (), "Q/sound/spaceshipFlies", false);

		StartCoroutine (attractDonut ());
		Debug.Log("real game over");
	}

	public void PlaySoundByName(AudioSource audioSource, string clipName, bool isLoop)
	{
		AudioClip audioClip = Resources.Load (clipName) as AudioClip;
		// A clip missing from Resources leaves the source unchanged.
		if (audioClip == null)
			return;
		audioSource.clip = audioClip;
		audioSource.Play ();
		audioSource.loop = isLoop;
	}

	private IEnumerator attractDonut()
	{
		// 4.5 s outlasts the 4 s flight tween, so the donut is handled after the ship arrives.
		yield return new WaitForSeconds (4.5f);

		gobj_donut.GetComponent<donut> ().in_direction = 0;
		gobj_donut.GetComponent<donut> ().stopDonutFlowAudio ();
		gobj_donut.GetComponent<donut> ().bAttracted ();
		
		gobj_greenLight.SetActive (true);
		gobj_greenLight.GetComponent<TweenPosition> ().PlayForward ();
		gobj_greenLight.GetComponent<TweenScale> ().PlayForward ();

		gobj_thinkbox.SetActive (true);
		gobj_thinkbox.GetComponent<TweenScale>().PlayForward ();
		gobj_thinkbox2.GetComponent<TweenScale>().PlayForward ();

		// Only the first think box's end drives the next step; the second box scales in parallel.
		EventDelegate.Add (gobj_thinkbox.GetComponent<TweenScale>().onFinished, OnFinished);

		PlaySoundByName (this.gameObject.transform.GetComponent<AudioSource> (), "Q/sound/donutIntoShip", false);
	}

	private void OnFinished()
	{
		gobj_BG.AddComponent<TweenAlpha> ();
		TweenAlpha twa_Temp = gobj_BG.GetComponent<TweenAlpha> ();
		twa_Temp.duration = 1.0f;
		twa_Temp.style = UITweener.Style.Once;
		twa_Temp.from = 1.0f;
		twa_Temp.to = 0.0f;
		// The end of the fade-out starts the camera stage.
		EventDelegate.Add (twa_Temp.onFinished, OnFinished2);

		bo_Move = true;
		turnAlphaOfBG2 ();
	}

	private void turnAlphaOfBG2()
	{
		gobj_BGM.GetComponent<BGM> ().stopBG ();

		// Shows the second background that matches the randomly chosen ship; picBox later scales
		// the same one.
		switch (gobj_spaceship.GetComponent<spaceship>().getSpaceshipType())
		{
			case 0:
				gobj_bg2_0.SetActive(true);
				gobj_bg2_0.AddComponent<TweenAlpha>();
				TweenAlpha twa_Temp0 = gobj_bg2_0.GetComponent<TweenAlpha>();
				twa_Temp0.duration=1.0f;
				twa_Temp0.style=UITweener.Style.Once;
				twa_Temp0.from=0.0f;
				twa_Temp0.to=1.0f;

				break;
			case 1:
				gobj_bg2_1.SetActive(true);
				gobj_bg2_1.AddComponent<TweenAlpha>();
				TweenAlpha twa_Temp1 = gobj_bg2_1.GetComponent<TweenAlpha>();
				twa_Temp1.duration=1.0f;
				twa_Temp1.style=UITweener.Style.Once;
				twa_Temp1.from=0.0f;
				twa_Temp1.to=1.0f;
				break;
			case 2:
				gobj_bg2_2.SetActive(true);
				gobj_bg2_2.AddComponent<TweenAlpha>();
				TweenAlpha twa_Temp2 = gobj_bg2_2.GetComponent<TweenAlpha>();
				twa_Temp2.duration=1.0f;
				twa_Temp2.style=UITweener.Style.Once;
				twa_Temp2.from=0.0f;
				twa_Temp2.to=1.0f;
				break;
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bo_Move) 
		{
			transform.localPosition = new Vector3 (transform.localPosition.x + 50, transform.localPosition.y, 0);
		
			// From 2985 at 50 per frame, x passes 4000 after 21 frames (4035) and movement stops.
			if (transform.localPosition.x > 4000) 
			{
				bo_Move = false;
			}
		}
	}

	private void OnFinished2()
	{
		gobj_camera.transform.parent.gameObject.SetActive (true);
		StartCoroutine (cameraAction ());
	}

	private IEnumerator cameraAction()
	{
		yield return new WaitForSeconds (1.0f);
		// Started here so picBox can read this clip's length on a later frame.
		gobj_camera.GetComponent<Animator> ().Play ("Camera_01");
		StartCoroutine (picBox ());
	}

	private IEnumerator picBox()
	{
		// A zero wait still defers to the next frame, after the camera animation has been started;
		// the camera then stays until its clip ends.
		yield return new WaitForSeconds (0f);
		yield return new WaitForSeconds (gobj_camera.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).length);
		// Once the clip has run its length, the camera is hidden and the final layout is shown.
		gobj_camera.SetActive (false);
		gobj_whiteSq.SetActive (true);
		gobj_picBox.SetActive (true);
		gobj_picBox.GetComponent<TweenScale> ().PlayForward ();
		switch (gobj_spaceship.GetComponent<spaceship>().getSpaceshipType())
		{
			case 0:
				gobj_bg2_0.GetComponent<TweenScale>().PlayForward();
				break;
			case 1:
				gobj_bg2_1.GetComponent<TweenScale>().PlayForward();
				break;
			case 2:
				gobj_bg2_2.GetComponent<TweenScale>().PlayForward();
				break;
		}
		gobj_whiteBar.SetActive (true);
		gobj_whiteBar2.SetActive (true);
		gobj_whiteBar3.SetActive (true);
		gobj_whiteBar4.SetActive (true);
		
		gobj_camera2.SetActive(true);

		StartCoroutine (delayPlayBG2 ());
	}

	private IEnumerator delayPlayBG2()
	{
		yield return new WaitForSeconds (2.0f);
		// Starts the second music two seconds after the final layout appears.
		gobj_BGM.GetComponent<BGM> ().playBG2 ();
	}

}
