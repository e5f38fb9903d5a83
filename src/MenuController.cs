/*
 * Builds the level-select menu from saved progress: Start reads per-scene ship counts from
 * PlayerPrefs, lays out the ships, then either positions the camera through MoveCamera or plays an
 * unlock animation for a newly earned ship. CanTouch is the shared input gate: camera moves and
 * ship animations close it and reopen it from their final callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuController : MonoBehaviour 
{
	public bool CanTouch;
	public GameObject Ship1;
	public GameObject Ship2;
	public GameObject Ship3;
	public GameObject Ship4;

	/// <summary>
	/// Unlocked ship count per scene, default 1.
	/// </summary>
	private int Stage1;
	private int Stage2;
	private int Stage3;
	private int Stage4;

	public List<GameObject> SoundList ;
	void Start () 
	{
		Application.targetFrameRate = 60;

		//初始化桌面
		Stage1 = PlayerPrefs.GetInt("Stage1",1);
		Stage2 = PlayerPrefs.GetInt("Stage2",1);
		Stage3 = PlayerPrefs.GetInt("Stage3",1);
		Stage4 = PlayerPrefs.GetInt("Stage4",1);

		//处理第一场景
		Transform theShips1 = Ship1.transform.FindChild("Ships");
		// Ships above the count are moved to local y -5.8 and the rest bob, so Stage1 = 2 moves
		// Ship3 to Ship6 and bobs Ship1 and Ship2.
		for(int i = Stage1+1;i<=6;i++)
		{
			theShips1.FindChild("Ship" + i).transform.localPosition = new Vector3(0,-5.8f,0);
		}
		for(int i = Stage1;i>0;i--)
		{
			theShips1.FindChild("Ship" + i).GetComponent<ShipButtonScript>().IdelAction();
		}

		//处理第二场景
		Transform theShips2 = Ship2.transform.FindChild("Ships");
		for(int i = Stage2+1;i<=4;i++)
		{
			theShips2.FindChild("Ship" + i).transform.localPosition = new Vector3(0,-5.8f,0);
		}
		for(int i = Stage2;i>0;i--)
		{
			theShips2.FindChild("Ship" + i).GetComponent<ShipButtonScript>().IdelAction();
		}

		//处理第三场景
		Transform theShips3 = Ship3.transform.FindChild("Ships");
		for(int i = Stage3+1;i<=3;i++)
		{
			theShips3.FindChild("Ship" + i).transform.localPosition = new Vector3(0,-5.8f,0);
		}
		for(int i = Stage3;i>0;i--)
		{
			theShips3.FindChild("Ship" + i).GetComponent<ShipButtonScript>().IdelAction();
		}

		//处理第四场景
		Transform theShips4 = Ship4.transform.FindChild("Ships");
		// Locked scene 4 ships are placed at x = -2 + i (Ship3 at 1), show their sleeped child and
		// ignore touch.
		for(int i = Stage4+1;i<=3;i++)
		{
			Transform Tship = theShips4.FindChild("Ship" + i);
			Tship.transform.localPosition = new Vector3(-2+i,-5.8f,0);
			Tship.transform.FindChild("sleeped").gameObject.SetActive(true);
			Tship.transform.FindChild("actived").gameObject.SetActive(false);
			Tship.GetComponent<ShipButtonScript>().disableTouch();
		}
		for(int i = Stage4;i>0;i--)
		{
			theShips4.FindChild("Ship" + i).GetComponent<ShipButtonScript>().IdelAction();

			// Unlocked ships other than Ship1 get a kinematic Rigidbody2D.
			if(i!=1)
			{
				theShips4.FindChild("Ship" + i).GetComponent<Rigidbody2D>().isKinematic = true;
			}
		}


		// A nonzero AddIndex names the scene whose next ship is unlocked now.
		int index = PlayerPrefs.GetInt("AddIndex",0);
		if(index==0)
		{
			// Scene value 0 plays the preview, which reopens touch when done; otherwise touch
			// opens and the camera jumps to that page.
			if(DataBase.shareData().getSceneValue()==0)
			{
				Camera.main.GetComponent<MoveCamera>().PreviewAction();
			}
			else
			{
				OpenTouch();
				Camera.main.GetComponent<MoveCamera>().LocationCamera(DataBase.shareData().getSceneValue());
			}
		}
		else
		{
			// Touch stays closed here; the unlock animation's last callback opens it.
			Camera.main.GetComponent<MoveCamera>().LocationCamera(index);
			Camera.main.GetComponent<MoveCamera>().indexValue = index;
			PlayShipAction(index);
		}
	}
	
	void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) 
		{
			using (AndroidJavaClass cls = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
			{
				AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject> ("currentActivity");
				obj.CallStatic ("sendMSG_ColoseAPPDialog");
			}
		}
	}

	void messageTheCloseApp(string str)
	{
		Application.Quit();
	}

	public void OpenTouch()
	{
		CanTouch = true;
	}
	public void CloseTouch()
	{
		CanTouch = false;
	}
	
	private void PlayShipAction(int stageValue)
	{
		// Clearing AddIndex first makes the unlock play only once.
		PlayerPrefs.SetInt("AddIndex",0);
		// The ship one past the count is animated and the prefix += saves the new count, so Stage1
		// = 2 animates Ship3 and stores 3.
		switch(stageValue)
		{
			case 1:
			Ship1.transform.FindChild("Ships").FindChild("Ship"+(Stage1+1)).GetComponent<ShipButtonScript>().BornAction1();
			PlayerPrefs.SetInt("Stage1",Stage1+=1);
			break;
			case 2:
			Ship2.transform.FindChild("Ships").FindChild("Ship"+(Stage2+1)).GetComponent<ShipButtonScript>().BornAction1();
			PlayerPrefs.SetInt("Stage2",Stage2+=1);
			break;
			case 3:
			Ship3.transform.FindChild("Ships").FindChild("Ship"+(Stage3+1)).GetComponent<ShipButtonScript>().BornAction2();
			PlayerPrefs.SetInt("Stage3",Stage3+=1);
			break;
			default:
			Ship4.transform.FindChild("Ships").FindChild("Ship"+(Stage4+1)).GetComponent<ShipButtonScript>().BornAction3();
			PlayerPrefs.SetInt("Stage4",Stage4+=1);
			break;
		}

		// SoundList needs at least two entries.
		SoundList[0].GetComponent<AudioSource>().PlayDelayed(0.8f);
		SoundList[1].GetComponent<AudioSource>().PlayDelayed(0.8f);
	}
	//选择关卡
	public void MenuBtnPressed(int selectValue)
	{
		if(CanTouch==false)
		{
			return;
		}
		// Closing touch first blocks a repeat tap; the camera page, 1 to 4, doubles as the scene
		// index to load.
		CloseTouch();
		DataBase.shareData().SetStageValue( selectValue );
		DataBase.shareData().SetScene(Camera.main.GetComponent<MoveCamera>().indexValue);

		Application.LoadLevel(Camera.main.GetComponent<MoveCamera>().indexValue);
	}

	public void ParentPress()
	{
		if(CanTouch==false)
		{
			return;
		}
		// This leaves CanTouch open and always loads scene index 5.
		DataBase.shareData().SetScene(Camera.main.GetComponent<MoveCamera>().indexValue);
		Application.LoadLevel(5);
	}

	public void MorePress()
	{
		using(AndroidJavaClass cls = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		{
			AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject> ("currentActivity");
			obj.CallStatic("sendMSG_showOpenMoreApp");
		}
	}
}
