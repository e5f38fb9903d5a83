/*
 * Handles a two-button screen. The press handlers swap the UI2DSprite depths of Btn1 and Btn2, and
 * BackPress loads mainScene; Escape on Android also calls BackPress. Every handler returns early
 * while canTouch is false, and both Start and OpenTouch set it true.
 */
using UnityEngine;

public class EventScript : MonoBehaviour 
{
	/// <summary>
	/// 按鈕
	/// </summary>
	public GameObject Btn1;
	public GameObject Btn2;
		
	/// <summary>
	/// 為不要讓button 物件在transation時觸發onClick事件作為時間保護
	/// </summary>
	bool canTouch;
	
	void Start () 
	{
		canTouch = true;
	}
	
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				BackPress();
			}
		}	
	}
		
	/// <summary>
	/// 讓圖下壓
	/// </summary>
	public void BtnPress1()
	{
		if(!canTouch)
			return;
		
		// The sprite with the higher depth draws on top.
		Btn1.GetComponent<UI2DSprite>().depth = 2;
		Btn2.GetComponent<UI2DSprite>().depth = 1;
	}
	
	public void BtnPress2()
	{
		if(!canTouch)
			return;
		
		Btn1.GetComponent<UI2DSprite>().depth = 1;
		Btn2.GetComponent<UI2DSprite>().depth = 2;
	}
			
	/// <summary>
	/// 回到選擇模式關卡
	/// </summary>
	public void BackPress()
	{
		if(!canTouch)
			return;
		
 		Application.LoadLevel("mainScene"); 
	}
	
	public void VotePress()
	{
		if(!canTouch)
			return;
	}
	
	
	public void OpenTouch()
	{		
		canTouch = true;
	}
}
