/*
 * Drives one selectable ship on a menu page: it turns a touch on itself into
 * MenuController.MenuBtnPressed, plays an idle bob, and runs the unlock animations MenuController
 * starts. Each BornAction disables its sibling ships' input, then chains iTween callbacks and
 * Invoke calls that open covers, fly the ship along the iTween path named from StageValue and
 * SelectValue, and finally re-enable the siblings and reopen menu touch. Siblings under the same
 * parent and the Cover objects on the grandparent are found by name, so the hierarchy must match.
 */
using UnityEngine;

public class ShipButtonScript : MonoBehaviour 
{
	/// <summary>
	/// StageValue is the camera page this ship lives on; together with SelectValue it builds the
	/// path key, so 1 and 3 give "path13".
	/// </summary>
	public int StageValue;
	/// <summary>
	/// Passed to MenuController.MenuBtnPressed as the chosen stage.
	/// </summary>
	public int SelectValue;

	bool IsShipTouchEnabled;
	void Start () 
	{
		IsShipTouchEnabled = true;
	}
	void Update () 
	{

		if(IsShipTouchEnabled == false) return;
		// Ships react only while their page is the one the camera shows, and only when the first
		// touch ends.
		if(StageValue != Camera.main.GetComponent<MoveCamera>().indexValue)return;
		#region Touch Event - DragTouch
		if(Input.touchCount>0)
		{
			//Begin
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
			}
			//Move
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
			}
			//Ended
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Ended(Input.GetTouch(0).position);
			}
		}
		#endregion
	}
	void Ended(Vector2 position)
	{
		// A raycast with zero direction works as a point test: it reports a collider under the
		// touch, and the press counts only if that collider's name equals this object's name.
		Vector3 worldposition = Camera.main.ScreenToWorldPoint(position);
		
		RaycastHit2D rayHit = Physics2D.Raycast(worldposition,Vector2.zero);
		if(rayHit.collider)
		{
			if(rayHit.collider.name==transform.name)
			{
				Camera.main.GetComponent<MenuController>().MenuBtnPressed(SelectValue);
			}
		}
	}
	/// <summary>
	/// Loops a bob rising 0.2 units over 1 s and back, forever; it is also the resting state after
	/// every unlock.
	/// </summary>
	public void IdelAction()
	{
		iTween.MoveBy(gameObject,iTween.Hash("y",0.2f,
		                                     "time",1f,
		                                     "looptype",iTween.LoopType.pingPong,
		                                     "easetype",iTween.EaseType.linear));
	}
	public void BornAction1()
	{
		// Cover is made kinematic so the tween can lift it 4 units after 1 s; the ship starts its
		// path at the same moment.
		Transform parentObj = transform.parent.parent.FindChild("Cover");
		parentObj.GetComponent<Rigidbody2D>().isKinematic = true;
		iTween.MoveBy(parentObj.gameObject,iTween.Hash("y",4,
		                                          "time",0.2f,
		                                          "delay",1f,
		                                          "easetype",iTween.EaseType.linear));
		
		string pathKey = "path" + StageValue + SelectValue;
		iTween.MoveTo(gameObject, iTween.Hash("path",iTweenPath.GetPath(pathKey),
		                                          "speed",10f,
		                                          "oncomplete","OpenTrigger1",
		                                          "delay",1f,
		                                          "easetype",iTween.EaseType.linear));
		
		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		// Every sibling, this ship included, loses its BoxCollider2D so taps miss them until
		// OpenTrigger11 restores them.
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	private void OpenTrigger1()
	{
		Transform parentObj = transform.parent.parent.FindChild("Cover");
		// Cover returns to physics simulation; touch and colliders come back 1.5 s later in
		// OpenTrigger11.
		parentObj.GetComponent<Rigidbody2D>().isKinematic = false;
		IdelAction();

		Invoke("OpenTrigger11",1.5f);
	}
	private void OpenTrigger11()
	{
		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<BoxCollider2D>().enabled = true;
		}
		
		Camera.main.GetComponent<MenuController>().OpenTouch();
	}
	/// <summary>
	/// Chain: lift Cover1 and Cover2 by 0.1, slide them apart by 2, fly the ship, slide them back,
	/// lower them. Only Cover1's tweens carry the callback, with oncompletetarget pointing at this
	/// ship; both covers travel equal distances at equal speed, so they finish together.
	/// </summary>
	public void BornAction2()
	{
		Transform parentObj1 = transform.parent.parent.FindChild("Cover1");
		Transform parentObj2 = transform.parent.parent.FindChild("Cover2");
		iTween.MoveBy(parentObj1.gameObject,iTween.Hash("y",0.1f,
		                                          "speed",1f,
		                                          "delay",1f,
		                                          "easetype",iTween.EaseType.linear,
		                                          "oncomplete","OpenTrigger2",
		                                          "oncompletetarget",gameObject));
		iTween.MoveBy(parentObj2.gameObject,iTween.Hash("y",0.1f,
		                                          "speed",1f,
		                                          "delay",1f,
		                                          "easetype",iTween.EaseType.linear));

		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	void OpenTrigger2()
	{
		Transform parentObj1 = transform.parent.parent.FindChild("Cover1");
		Transform parentObj2 = transform.parent.parent.FindChild("Cover2");
		
		iTween.MoveBy(parentObj1.gameObject,iTween.Hash("x",-2,
		                                          "speed",10f,
		                                          "easetype",iTween.EaseType.linear,
		                                          "oncomplete","OpenTrigger21",
		                                          "oncompletetarget",gameObject));
		iTween.MoveBy(parentObj2.gameObject,iTween.Hash("x",2,
		                                          "speed",10f,
		                                          "easetype",iTween.EaseType.linear));
		
	}
	void OpenTrigger21()
	{
		string pathKey = "path" + StageValue + SelectValue;
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(pathKey),
		                                     "speed",10f,
		                                     "oncomplete","OpenTrigger22",
		                                     "easetype",iTween.EaseType.linear));
	}
	void OpenTrigger22()
	{
		IdelAction();
		
		Transform parentObj1 = transform.parent.parent.FindChild("Cover1");
		Transform parentObj2 = transform.parent.parent.FindChild("Cover2");
		iTween.MoveBy(parentObj1.gameObject,iTween.Hash("x",2,
		                                          "speed",10f,
		                                          "easetype",iTween.EaseType.linear,
		                                          "oncomplete","OpenTrigger23",
		                                          "oncompletetarget",gameObject));
		iTween.MoveBy(parentObj2.gameObject,iTween.Hash("x",-2,
		                                          "speed",10f,
		                                          "easetype",iTween.EaseType.linear));
	}
	void OpenTrigger23()
	{
		Transform parentObj1 = transform.parent.parent.FindChild("Cover1");
		Transform parentObj2 = transform.parent.parent.FindChild("Cover2");
		iTween.MoveBy(parentObj1.gameObject,iTween.Hash("y",-0.1f,
		                                          "speed",1f,
		                                          "easetype",iTween.EaseType.linear,
		                                          "oncomplete","OpenTrigger24",
		                                          "oncompletetarget",gameObject));
		iTween.MoveBy(parentObj2.gameObject,iTween.Hash("y",-0.1f,
		                                          "speed",1f,
		                                          "easetype",iTween.EaseType.linear));
	}
	/// <summary>
	/// Last step of the BornAction2 chain: colliders come back and the menu accepts touch again.
	/// </summary>
	void OpenTrigger24()
	{
		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<BoxCollider2D>().enabled = true;
		}

		Camera.main.GetComponent<MenuController>().OpenTouch();
	}

	public void BornAction3()
	{
		// The 1 s wait comes before OpenTrigger3; meanwhile all siblings, this one included,
		// ignore touch through disableTouch, so every sibling needs a ShipButtonScript.
		Invoke("OpenTrigger3",1f);
		
		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<ShipButtonScript>().disableTouch();
		}
	}
	void OpenTrigger3()
	{
		// The sleeping ship is made kinematic and set upright, then its sleeped child is swapped
		// for actived and it flies its path at speed 5 after another 1 s.
		gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		transform.localRotation = Quaternion.identity;
		transform.FindChild("sleeped").gameObject.SetActive(false);
		transform.FindChild("actived").gameObject.SetActive(true);
		
		string pathKey = "path" + StageValue + SelectValue;
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(pathKey),
		                                     "speed",5f,
		                                     "oncomplete","OpenTrigger31",
		                                     "delay",1f,
		                                     "easetype",iTween.EaseType.linear));
	}
	void OpenTrigger31()
	{
		IdelAction();
		Camera.main.GetComponent<MenuController>().OpenTouch();
		
		Transform parentScripts = transform.parent;
		int childCount = parentScripts.childCount;
		// All siblings are re-enabled, then Ship3 is turned back off when this ship's SelectValue
		// is 2, so it stays unresponsive.
		for(int i = 0;i<childCount;i++)
		{
			Transform parentChild = parentScripts.GetChild(i);
			parentChild.GetComponent<ShipButtonScript>().enableTouch();
		}
		
		if(SelectValue == 2)
		{
			parentScripts.FindChild("Ship3").GetComponent<ShipButtonScript>().disableTouch();
		}
	}
	public void enableTouch()
	{
		IsShipTouchEnabled = true;
	}
	public void disableTouch()
	{
		IsShipTouchEnabled = false;
	}
}
