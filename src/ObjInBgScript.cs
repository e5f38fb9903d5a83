/*
 * Moves one background object along a route chosen by its tag and plays its sound, then snaps it
 * back to its starting position.
 */
using UnityEngine;

public class ObjInBgScript : MonoBehaviour {

	/// <summary>
	/// Local position before the current move, restored by MovementBack when the tween completes.
	/// </summary>
	private Vector3 holdPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playMovement(){
		holdPosition = this.transform.localPosition;
		// Only tag obj1 follows the named iTweenPath; obj2 to obj4 move to fixed local positions,
		// and any other tag does not move.
		if (this.transform.tag=="obj1"){
			//alien path 
			Vector3[] holdArr = iTweenPath.GetPath("AlienPath");
			iTween.MoveTo(this.gameObject,iTween.Hash("path",holdArr,"time",10.0f,"easetype",iTween.EaseType.linear,"oncomplete","MovementBack"));
		}
		else if (this.transform.tag=="obj2"){
			//抓钩
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-1172,-108,0),"islocal",true,"easetype",iTween.EaseType.linear,"time",0.8f,"oncomplete","MovementBack"));
		}
		else if (this.transform.tag=="obj3"){
			//探测器
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(1238,151,0),"islocal",true,"easetype",iTween.EaseType.linear,"time",4.0f,"oncomplete","MovementBack"));
		}
		else if (this.transform.tag=="obj4"){
			//飞机
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-1269,646,0),"islocal",true,"easetype",iTween.EaseType.linear,"time",4.0f,"oncomplete","MovementBack"));
		}
		// The AudioSource plays on every call, whatever the tag.
		this.gameObject.GetComponent<AudioSource>().Play();
	}

	private void MovementBack(){
		this.transform.localPosition = holdPosition;
	}

}
