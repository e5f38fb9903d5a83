using UnityEngine;

public class BallEffectScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Tilt left or right pushes the ball sideways each frame; 10 scales the acceleration.
		rigidbody2D.AddForce( new Vector2(10 * Input.acceleration.x, 0) );
				
	}
}
