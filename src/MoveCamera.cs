/*
 * Pages the menu camera between four ship scenes and pans a star layer with it. indexValue is the
 * 1-based page; swipes, arrow calls and LocationCamera move the camera to the cached BigShip x for
 * that page and the stars to a matching x. Animated moves close MenuController's touch gate and
 * reopen it on completion.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour 
{

	public GameObject Stars;
	public GameObject LeftBtn;
	public GameObject RightBtn;
	/// <summary>
	/// Local x of BigShip1 to BigShip4, read once in Awake; entry indexValue - 1 belongs to page
	/// indexValue.
	/// </summary>
	private float[] PositionArray;
	/// <summary>
	/// Star layer x per page, shifting 2 units each page.
	/// </summary>
	private float[] StarsArray;
	public int indexValue = 1;

	void Awake()
	{
		PositionArray = new float[4];
		PositionArray[0] = GameObject.Find("BigShip1").transform.localPosition.x;
		PositionArray[1] = GameObject.Find("BigShip2").transform.localPosition.x;
		PositionArray[2] = GameObject.Find("BigShip3").transform.localPosition.x;
		PositionArray[3] = GameObject.Find("BigShip4").transform.localPosition.x;
		 
		StarsArray = new float[4];
		StarsArray[0] = 34;
		StarsArray[1] = 32;
		StarsArray[2] = 30;
		StarsArray[3] = 28;
	}

	void Start () 
	{
		// Both arrows start hidden; LocationCamera or EnableTouch show them.
		LeftBtn.GetComponent<UISprite>().enabled = false;
		RightBtn.GetComponent<UISprite>().enabled = false;
	}
	void Update () 
	{
		#region Touch Event - MoveTouch
		if(Input.touchCount>0)
		{
			//Move
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Swipes count only while the menu accepts touch and the finger moves more than 20
				// pixels in one frame; swiping right goes to the lower page.
				if(Camera.main.GetComponent<MenuController>().CanTouch)
				{
					if(Input.GetTouch(0).deltaPosition.x>20)
					{
						MoveRight();
					}
					else if(Input.GetTouch(0).deltaPosition.x<-20)
					{
						MoveLeft();
					}
				}
			}
		}
		#endregion
	}
	public void MoveLeft()
	{
		// Page 4 is the last; the move also closes touch so no second swipe starts mid-tween.
		if(indexValue==4)
		{
			return;
		}
		
		Camera.main.GetComponent<MenuController>().CloseTouch();
		
		indexValue++;
		// iTween sends oncomplete to this camera object, so the private Opentouch reopens touch
		// after 0.8 s; the stars tween carries no callback.
		iTween.MoveTo(gameObject,iTween.Hash("x",PositionArray[indexValue-1],"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","Opentouch"));
		iTween.MoveTo(Stars.gameObject,iTween.Hash("x",StarsArray[indexValue-1],"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBack));
		if(indexValue==4)
		{
			RightBtn.GetComponent<UISprite>().enabled = false;
		}
		LeftBtn.GetComponent<UISprite>().enabled = true;

	}
	public void MoveRight()
	{
		if(indexValue == 1)
		{
			return;
		}
		
		Camera.main.GetComponent<MenuController>().CloseTouch();
		
		indexValue--;
		iTween.MoveTo(gameObject,iTween.Hash("x",PositionArray[indexValue-1],"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","Opentouch"));
		iTween.MoveTo(Stars.gameObject,iTween.Hash("x",StarsArray[indexValue-1],"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBack));
		if(indexValue==1)
		{
			LeftBtn.GetComponent<UISprite>().enabled = false;
		}
		RightBtn.GetComponent<UISprite>().enabled = true;

	}
	private void Opentouch()
	{
		Camera.main.GetComponent<MenuController>().OpenTouch();
	}
	/// <summary>
	/// Pans to page 3 over 4 s after a 1 s wait, then PreviewBack returns to page 1 and EnableTouch
	/// reopens input; indexValue is left unchanged.
	/// </summary>
	public void PreviewAction()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",PositionArray[2],"islocal",true,
		                                     "time",4f,
		                                     "easetype",iTween.EaseType.linear,
		                                     "oncomplete","PreviewBack",
		                                     "delay",1f));
		iTween.MoveTo(Stars.gameObject,iTween.Hash("x",StarsArray[2],"islocal",true,
		                                           "time",4f,
		                                           "easetype",iTween.EaseType.linear,
		                                           "delay",1f));
	}
	private void PreviewBack()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",PositionArray[0],"islocal",true,
		                                     "time",1.5f,
		                                     "easetype",iTween.EaseType.easeOutBack,
		                                     "oncomplete","EnableTouch",
		                                     "delay",0.4f));
		iTween.MoveTo(Stars.gameObject,iTween.Hash("x",StarsArray[0],"islocal",true,
		                                           "time",1.5f,
		                                           "easetype",iTween.EaseType.easeOutBack,
		                                           "delay",0.4f));
	}
	private void EnableTouch()
	{
		// After the preview the camera is on page 1, so only the right arrow is shown.
		RightBtn.GetComponent<UISprite>().enabled = true;
		Camera.main.GetComponent<MenuController>().OpenTouch();
	}
	/// <summary>
	/// Jumps without animation; locateValue must be 1 to 4 or the array index throws. For 3 it uses
	/// PositionArray[2] and star x 30 and shows both arrows; it never hides an arrow.
	/// </summary>
	public void LocationCamera(int locateValue)
	{
		Vector3 cameraPosition = this.transform.localPosition;
		cameraPosition.x = PositionArray[locateValue-1];
		this.transform.localPosition = cameraPosition;
		
		Vector3 starsPosition = Stars.transform.localPosition;
		starsPosition.x = StarsArray[locateValue-1];
		Stars.transform.localPosition = starsPosition;
		if(locateValue!=1)
		{
			LeftBtn.GetComponent<UISprite>().enabled = true;
		}
		if(locateValue!=4)
		{
			RightBtn.GetComponent<UISprite>().enabled = true;
		}
		indexValue = locateValue;
	}

}
