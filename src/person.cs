/*
 * Sets the Animator's eggperson integer to curindex+1 at start and in walkAnimate, and to 0 in
 * resetAnimate.
 */
using UnityEngine;

public class person : MonoBehaviour {
	
	public int curindex = 2;
	void Start () {
		GetComponent<Animator> ().SetInteger ("eggperson", curindex + 1);
	}
	public void walkAnimate(){
		GetComponent<Animator> ().SetInteger ("eggperson", curindex + 1);
	}

	public void resetAnimate(){
		GetComponent<Animator> ().SetInteger ("eggperson", 0);
	}

	void Update () {
	}
}
