using UnityEngine;

public class prefabScript : MonoBehaviour {

	/// <summary>
	/// Index of this object's colour, matching the order of the colour choices: 0 purple, 1 red, 2
	/// yellow.
	/// </summary>
	public int colorVal;
	/// <summary>
	/// Index of this object's height, 0 to 2, matching the order of the height choices.
	/// </summary>
	public int shapeVal;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
