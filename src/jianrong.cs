/*
 * Stretches this object horizontally by the ratio of the camera's aspect to the screen's, 0.1
 * seconds after start.
 */
using UnityEngine;

public class jianrong : MonoBehaviour {
	
	Vector3 ori;
	// Use this for initialization
	void Start ()
	{
		Invoke ("jianr", 0.1f);
		
	}

	void jianr(){
		ori = transform.localScale;
		float mainCamera_aspect = Camera.main.aspect;
		float width = Screen.width;
		float height = Screen.height;
		
		float cur_aspect = width / height;
		
		cc.log (cur_aspect);
		// Example: camera aspect 1.33 on a 1920x1080 screen (1.78) scales x by about 0.75, leaving
		// y and z as they were.
		transform.localScale = new Vector3 (ori.x * (mainCamera_aspect / cur_aspect), ori.y, ori.z);

		cc.log ("---------");
		cc.log (Screen.width);
		cc.log (Screen.height);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
