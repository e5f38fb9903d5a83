/*
 * Each frame, offsets the object from its starting local position by half the accelerometer's x
 * and y; z never changes.
 */
using UnityEngine;

public class StarsContainerScript : MonoBehaviour 
{
	private Vector3 holdPostion;
	void Start () 
	{
		holdPostion = transform.localPosition;
	}
	void Update () 
	{
		float xvalue = 0.5f * Input.acceleration.x;
		float yvalue = 0.5f * Input.acceleration.y;
		transform.localPosition = new Vector3(holdPostion.x + xvalue,holdPostion.y + yvalue,holdPostion.z);
	}
}
