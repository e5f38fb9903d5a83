/*
 * Runs rounds of paired eggs. Start turns the saved stage into a starting index into gameArr.
 * gotoLevel picks the egg count, spawn points, one shared color and paired person indices, then
 * render spawns a prefab per point and passes those indices to its components. Each cutLength call
 * counts one egg down; at zero the next round starts, or after the third round the end effect
 * plays and the main scene loads.
 */
using UnityEngine;
public class test : MonoBehaviour {
	public GameObject liziObj;
	public GameObject pub_obj;
	public Vector3[] pub_pointArr;
	int curLevel;
	private int[] obj_colorArr;//每个蛋的颜色
	private int[] obj_personArr;//每个蛋对应的人
	/// <summary>
	/// Six groups of three rounds; stage s starts at index (s-1)*3, so stage 3 begins at index 6
	/// with 8 eggs. Every count is even, which the pairing in gotoLevel relies on.
	/// </summary>
	private int[] gameArr=new int[]{4,4,4,6,6,6,8,8,8,8,8,8,10,10,10,10,10,10};//显示几个蛋
	private int[] colorArr=new int[]{0,1,2,3};//蛋的颜色值
	private int[] personArr=new int[]{0,1,2,3,4,5,6,7,8,9,10};//人物图片对应值
	private int[] obj_pointArr;//蛋在原始位置对应的真实位置值

	public obj curSprite;
	public obj cur2Sprite;
	public int curlength;//剩余显示多少个
	public int opennums=0;//打开几个了
	public GameObject[] obj_Arr;

	private int timesVal=3;

	public float curtime;

	public Camera mainCamera;

	// Use this for initialization
	void Start () {
		Screen.fullScreen=!Screen.fullScreen;

		mainCamera=Camera.main;
		// Float division gives 1.333; 4/3 in integers would be 1.
		mainCamera.aspect= 4/(float)3;

		GameObject.Find("eggmusic2Audio").GetComponent<AudioSource>().loop=true;
		GameObject.Find("eggmusic2Audio").GetComponent<AudioSource>().Play();

		int level=DataBase.shareData().getStageValue()-1;

		gotoLevel(level*3);
	}


	void gotoLevel(int num)
	{
		curLevel=num;
		curlength=this.gameArr[curLevel];
			// This local array hides the gameArr field. Points come from objects tagged by count,
			// e.g. "p8", so at least curlength such objects must exist.
			GameObject[] gameArr=GameObject.FindGameObjectsWithTag("p"+curlength);
			pub_pointArr=new Vector3[curlength];
			for(int i=0;i<curlength;i++)
			{
				pub_pointArr[i]=gameArr[i].transform.position+new Vector3(0.2f,-1.0f,0);
			}
		
			obj_colorArr=new int[curlength];//生成蛋
			int colorNum=Random.Range(0,colorArr.Length);
			for(int i=0;i<curlength;i++)
			{
				obj_colorArr[i]=colorArr[colorNum];
			
			}
			obj_personArr=new int[curlength];//生成人
		int[] randomArr=cc.randomSort<int>(personArr);
		for(int i=0;i<curlength;i++)
		{
			// i/2 maps eggs 0 and 1 to randomArr[0], eggs 2 and 3 to randomArr[1], and so on, so
			// each chosen person appears on exactly two eggs.
			obj_personArr[i]=randomArr[i/2];
		}
		obj_personArr =cc.randomSort<int>(obj_personArr);//人物排序
			render();//渲染
	}
	void render()
	{
		obj_Arr=new GameObject[curlength];
		for(int i=0;i<curlength;i++)
		{
			Vector3 point= pub_pointArr[i];
			GameObject b=Instantiate(pub_obj,point,Quaternion.identity)as GameObject;
			b.transform.parent=GameObject.Find("shipei").transform;
			b.GetComponent<obj>().curindex=obj_personArr[i];
			b.GetComponentInChildren<egg>().curindex=obj_colorArr[i];//6个蛋
			b.GetComponentInChildren<person>().curindex=obj_personArr[i];//6个人物
			obj_Arr[i]=b;
		}
		changePosition();
	}

	public void cutLength()
	{
		curlength--;
		if(curlength==0)
		{

			// Setting -1 lets the increment in gotoLevel's call below wrap back to index 0.
			if(curLevel==gameArr.Length-1)
			{
				curLevel=-1;
			}
			// timesVal starts at 3, so the third time the count reaches zero ends the session
			// instead of loading another round.
			if(--timesVal==0)
			{
				// Sets AddIndex only when the current stage equals the value stored under Stage1
				// (default 1) and is below 6.
				if(DataBase.shareData().getStageValue()==PlayerPrefs.GetInt("Stage1",1)&&DataBase.shareData().getStageValue()<6)
				{
					PlayerPrefs.SetInt("AddIndex", 1);
				}
				liziObj.SetActive(true);
				GameObject.Find("EndSound").GetComponent<AudioSource>().Play();
				Invoke("BackToMenuPress" ,2);
			}
			else
			{
				gotoLevel(curLevel+=1);
			}
		}
	}

	//交换动画
	void positionAudio()
	{
		GameObject.Find("eggchangpositionAudio").GetComponent<AudioSource>().Play();
	}

	public void changePosition()
	{
		cc.log(curLevel/3);
		// curLevel/3 is the stage group: groups 3, 4 and 5 (indices 9 to 17) swap one, two and
		// three random pairs, each egg taking its partner's current position as topoint. Groups 0
		// to 2 swap nothing.
		if(curLevel/3==3)
		{
			Invoke("positionAudio",2.5f);
			GameObject.Find("handmoveAudio").GetComponent<AudioSource>().Play();
			GameObject[] objArr=cc.randomSort(obj_Arr);
			objArr[0].GetComponent<obj>().topoint=objArr[1].transform.position;
			objArr[1].GetComponent<obj>().topoint=objArr[0].transform.position;
		}

		if(curLevel/3==4)
		{
			Invoke("positionAudio",2.5f);
			GameObject.Find("handmoveAudio").GetComponent<AudioSource>().Play();
			GameObject[] objArr=cc.randomSort(obj_Arr);
			objArr[0].GetComponent<obj>().topoint=objArr[1].transform.position;
			objArr[1].GetComponent<obj>().topoint=objArr[0].transform.position;

			objArr[2].GetComponent<obj>().topoint=objArr[3].transform.position;
			objArr[3].GetComponent<obj>().topoint=objArr[2].transform.position;
		}

		if(curLevel/3==5)
		{
			Invoke("positionAudio",2.5f);
			GameObject.Find("handmoveAudio").GetComponent<AudioSource>().Play();
			GameObject[] objArr=cc.randomSort(obj_Arr);
			objArr[0].GetComponent<obj>().topoint=objArr[1].transform.position;
			objArr[1].GetComponent<obj>().topoint=objArr[0].transform.position;

			objArr[2].GetComponent<obj>().topoint=objArr[3].transform.position;
			objArr[3].GetComponent<obj>().topoint=objArr[2].transform.position;

			objArr[4].GetComponent<obj>().topoint=objArr[5].transform.position;
			objArr[5].GetComponent<obj>().topoint=objArr[4].transform.position;
		}
	}


	// Update is called once per frame
	void Update () {

		curtime += Time.deltaTime;
		// Keeps the timer in the 0 to 60 second range by resetting it.
		if(curtime>60)
		{
			curtime =0;
			
		}
		
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) 
		{
			BackToMenuPress();
		}
		
	}

	public void BackToMenuPress()
	{
		Application.LoadLevel("mainScene");
	}
	
}
