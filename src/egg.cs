/*
 * Shows the left and right egg halves for curindex, and opens or closes the egg by setting the
 * Animator's eggopen flag.
 */
using UnityEngine;
public class egg : MonoBehaviour {
	public Sprite[] eggs_left;
	public Sprite[] eggs_right;
	public GameObject egg_left,egg_right;
	public int curindex=2;
	void Start () {
		egg_left.GetComponent<SpriteRenderer>().sprite=eggs_left[curindex];
		egg_right.GetComponent<SpriteRenderer>().sprite=eggs_right[curindex];
	}
	
	public void  eggopen(){
		GetComponent<Animator>().SetBool("eggopen",true);
	}
	
	public void eggclose(){
		GetComponent<Animator>().SetBool("eggopen",false);
	}
}
