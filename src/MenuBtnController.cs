/*
 * Wires two UI buttons to camera movement, passing a press on only while the main camera's
 * MenuController reports that touch is allowed.
 */
using UnityEngine;

public class MenuBtnController : MonoBehaviour {

	public GameObject LeftBtn;
	public GameObject RightBtn;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(LeftBtn).onClick = LeftPress;
		UIEventListener.Get(RightBtn).onClick = RightPress;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The left button moves the camera right, and the right button moves it left.
	/// </summary>
	void	LeftPress( GameObject button )
	{
		if( Camera.main.GetComponent<MenuController>().CanTouch )
		{ Camera.main.GetComponent<MoveCamera>().MoveRight(); }
	}
	
	void	RightPress( GameObject button )
	{
		if( Camera.main.GetComponent<MenuController>().CanTouch )
		{ Camera.main.GetComponent<MoveCamera>().MoveLeft(); }
	}
}
