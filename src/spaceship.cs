/*
 * Picks one of three spaceship looks at start, plays its looping engine sound, and drives the
 * ship's part of the game-over chain. GameOver plays the type's happy animation. Two seconds later
 * it switches to the matching standby animation and hands off to shipParent.GameOver.
 * getSpaceshipType lets shipParent pick the matching second background.
 */
using UnityEngine;
using System.Collections;

public class spaceship : MonoBehaviour
{
	public GameObject gobj_parent;
	public GameObject gobj_spaceship_0;
	public GameObject gobj_spaceship_1;
	public GameObject gobj_spaceship_2;
	int in_spaceshipType;

	void Start () 
	{
		RandomSpaceship ();
		playFireAudio ();
	}
	
	private void RandomSpaceship()
	{
		// The integer range excludes 3, so the type is 0, 1 or 2, each mapped to one pre-placed
		// ship object.
		in_spaceshipType = Random.Range (0, 3);
		switch (in_spaceshipType) 
		{
			case 0:
				gobj_spaceship_0.SetActive (true);
				break;
			case 1:
				gobj_spaceship_1.SetActive (true);
				break;
			case 2:
				gobj_spaceship_2.SetActive (true);
				break;
		}
	}

	public int getSpaceshipType()
	{
		return in_spaceshipType;
	}

	public void GameOver()
	{
		switch (in_spaceshipType) 
		{
			case 0:
				gobj_spaceship_0.GetComponent<Animator>().Play("happy_01");
			
				break;
			case 1:
				gobj_spaceship_1.GetComponent<Animator>().Play("happy_02");
				break;
			case 2:
				gobj_spaceship_2.GetComponent<Animator>().Play("happy_03");
				break;
		}

		StartCoroutine (GameOverDelay ());
	}

	private IEnumerator GameOverDelay()
	{
		yield return new WaitForSeconds (2f);
		switch (in_spaceshipType) 
		{
			case 0:
				gobj_spaceship_0.GetComponent<Animator>().Play("Standby_1");
				
				break;
			case 1:
				gobj_spaceship_1.GetComponent<Animator>().Play("Standby_2");
				break;
			case 2:
				gobj_spaceship_2.GetComponent<Animator>().Play("Standby_3");
				break;
		}

		// shipParent stops this ship's fire sound as part of its own sequence.
		gobj_parent.GetComponent<shipParent> ().GameOver ();

		StartCoroutine(attractDonut());
	}

	private IEnumerator attractDonut()
	{
		yield return new WaitForSeconds(2f);
	}

	public void stopFireAudio()
	{
		transform.GetComponent<AudioSource> ().Stop ();		
	}

	public void playFireAudio()
	{
		// Loops until stopFireAudio stops the source.
		PlaySoundByName (this.gameObject.transform.GetComponent<AudioSource> (), "Q/sound/spaceshipFire", true);
	}

	public void PlaySoundByName(AudioSource audioSource, string clipName, bool isLoop)
	{
		AudioClip audioClip = Resources.Load (clipName) as AudioClip;
		// A missing clip leaves the source as it was.
		if (audioClip == null)
			return;
		audioSource.clip = audioClip;
		audioSource.Play ();
		audioSource.loop = isLoop;
	}

}
