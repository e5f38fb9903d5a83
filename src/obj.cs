/*
 * Drives one egg in a pairing game: between 2.5 and 5 seconds it slides toward topoint, and the
 * first egg tapped is stored on test. A second tap compares curindex with that egg, sets state to
 * 2 on a match or 0 otherwise, and opens this egg. panduan then closes both eggs and, on a match,
 * plays sounds and starts their xiaoshi animation; destroes calls test.cutLength and destroys this
 * egg.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class obj : MonoBehaviour {
	public int curindex = 0;
	public int state = 0;
	public GameObject person,egg;
	public obj curSprite;
	public test test;
	public Vector3 nowpoint,topoint;
	public float curtime = 0;
	private int curDistance=20;
	public Transform m_explosionFX;
	void Start () {
		test = GameObject.Find ("Main Camera").GetComponent<test> ();
		nowpoint = transform.position;
	}
	void Update(){
		curtime += Time.deltaTime;
		// Covers the offset in 20 equal steps, one per frame, then snaps to topoint and zeroes it
		// so the move stops.
		if (curtime > 2.5 && curtime < 5 && topoint.magnitude > 0) {
			if (curDistance > 0) {
				transform.Translate((topoint-nowpoint)/20);
				curDistance--;
				
			} else {
				transform.position = topoint;
				topoint=new Vector3(0,0,0);
			}
		}
	}
	IEnumerator	openEgg()
	{
		this.egg.GetComponent<egg> ().eggopen ();
		yield return new WaitForSeconds (1.0f);
		this.egg.GetComponent<egg> ().eggclose ();
	}
	
	
	private void personAnimate(){
		this.person.GetComponent<person> ().walkAnimate ();
	}
	private void panduan()
	{		
		cc.log (state);
		this.egg.GetComponent<egg> ().eggclose ();
		
		GetComponent<Animator> ().SetBool ("began", false);
		if (test.cur2Sprite) {
			test.cur2Sprite.egg.GetComponent<egg>().eggclose();
			test.cur2Sprite.GetComponent<Animator> ().SetBool ("began", false);
		}
		
		if (state == 2) {
			cc.log ("选对了");
			GameObject.Find ("eggrotationAudio").GetComponent<AudioSource>().Play();
			GameObject.Find ("eggright"+Random.Range(1,5)).GetComponent<AudioSource>().Play();
			GetComponent<Animator> ().SetBool ("xiaoshi", true);
			test.cur2Sprite.GetComponent<Animator> ().SetBool ("xiaoshi", true);
		}
		if (state == 0) {
		}
	}
	private void changeState(){
		this.egg.GetComponent<egg> ().eggopen ();
		if (state == 1) {
			
		}
		if (state == 2) {
			GetComponent<Animator> ().SetBool ("began", true);
			
		}
		if (state == 0) {
			GetComponent<Animator> ().SetBool ("began", true);
		}
	}

		void OnMouseDown(){
				// Taps in the first 3 seconds are ignored.
				if (curtime < 3) {
						return;
				}
				
				cc.log ("click___________");
				// Tapping the same egg again does not pair it with itself.
				if (test.curSprite == this) {
						cc.log ("重复了");
						return;
				}
		
		GameObject.Find ("eggopenAudio").GetComponent<AudioSource>().Play();
		
		Instantiate (m_explosionFX, new Vector3 (4.8F, 12.6F, 0), Quaternion.identity);
		Instantiate (m_explosionFX, new Vector3 (16.7F, 12.8F, 0), Quaternion.identity);
		if (test.curSprite == null) {
			
			test.curSprite = this;
			state = 1;
			cc.log ("选择了");
		} else {

			
			if (curindex == test.curSprite.curindex) {
				cc.log ("选对了");
				state = 2;

			} else {
				cc.log ("选错了");
				state = 0;
			}
			// The judged pair's first egg moves to cur2Sprite, freeing curSprite for the next
			// pair.
			test.cur2Sprite = test.curSprite;
			test.curSprite = null;
		}
		changeState ();
	}
	private void destroes(){
		test.cutLength ();
		Destroy (gameObject);
	}
}
