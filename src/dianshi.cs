/*
 * Runs a six-stage picture-matching round: a picture is shown on dianshi_show and the player taps
 * one of three tile groups, after which the character walks there and the tap is judged. Start
 * plays the opening movie, and 0.1 seconds later initGame places the character and fills a 6x3
 * table of image names for the saved level. Each begin call loads the next row, shuffles its three
 * textures, picks one as the answer and paints the groups. A tap locks input and starts
 * personInChoice.runto, whose arrival calls select. A right pick moves on, and after stage 5 a
 * walk to person2 ends in success and mainScene; a wrong pick sinks tile and character through
 * diban, plays an animation, then huanyuan restores both.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class dianshi : MonoBehaviour
{

	public GameObject dianshi_show;
	public GameObject person;
	public GameObject person2;
	private int curlevel;
	public GameObject liziObj;
	public Camera mainCamera;
	/// <summary>
	/// Character prefabs; initGame picks one through a fixed index table keyed by cc.curmovie.
	/// </summary>
	public GameObject[] personArr;
	/// <summary>
	/// Indexed by cc.curmovie (0 to 2), so it needs at least three sprites.
	/// </summary>
	public Sprite[] liwuArr;
	public int curnumLiwu;

	/// <summary>
	/// Three tile groups per stage in stage order: stage s uses entries 3s, 3s+1 and 3s+2, so six
	/// stages need 18 entries.
	/// </summary>
	public GameObject[] dibanArr;
	public GameObject lizi_2, lizi_3;
	/// <summary>
	/// Index 0 to 2 of the answer texture; select compares the tapped group's selectNum against it.
	/// </summary>
	public int rightnum;
	/// <summary>
	/// While true, xuanzhe ignores taps; set on each tap, cleared when a stage is built or when
	/// huanyuan restores after a miss.
	/// </summary>
	public bool clicklock;
	public int selectNum;
	/// <summary>
	/// Tile last tapped; select and xuancuole act on its parent group.
	/// </summary>
	public xuanzhe curdiban;
	public GameObject prefeb;
	private GameObject donghua;
	private Vector3 prevpoint;
	/// <summary>
	/// Countdown started by bofandonghua; Update calls fail when it runs out.
	/// </summary>
	private float time;
	private static string[] feichuanArr = new string[]{

		"feichaun_green1",
		"feichaun_green2",
		"feichaun_greenblue",
		"feichaun_greenpink",
		"feichaun_purple",
		"feichaun_red1",
		"feichaun_red2",
		"feichaun_red3",
		"feichaun_red4",
		"feichaun_yellow1",
		"feichaun_yellow2",
		"feichaun_yellow3",

	};
	private static string[] huojianArr = new string[]{
		
		"huojian1",
		"huojian2",
		"huojian3",
		"huojian4",
		"huojian5",
		"huojian6",
		"huojian7",
		"huojian8",
		"huojian9",
		"huojian10",
		"huojian11",
		"huojian12",
		
	};
	private static string[] xingqiuArr = new string[]{
		
		"xingqiu_blue1",
		"xingqiu_blue2",
		"xingqiu_blue3",
		"xingqiu_earth1",
		"xingqiu_green",
		"xingqiu_huan1",
		"xingqiu_huan2",
		"xingqiu_huan3",
		"xingqiu_huawen",
		"xingqiu_orange",
		"xingqiu_yellow",
		"xingqiu_earth2",
		"xingqiu_earth3",
		
	};
	/// <summary>
	/// Movies come in pairs: index 2*curmovie plays at the start, 2*curmovie+1 on success.
	/// </summary>
	public string[] MovieArr = new string[]{
		"boygirl.mp4",
		"todonut.mp4",
		"girlgirl.mp4",
		"hudiejie.mp4",
		"boyboy.mp4",
		"passball.mp4"
	};
	/// <summary>
	/// One row per stage (0 to 5), three image names per row, loaded from Resources under game/.
	/// </summary>
	string[,] levelArr = new string[6, 3];
	void Start()
	{
	

		// Integer Random.Range excludes its upper bound, so curmovie is 0, 1 or 2.
		cc.curmovie = Random.Range(0, 3);
		
		
		Handheld.PlayFullScreenMovie(MovieArr[cc.curmovie * 2], Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
		
		Screen.fullScreen = !Screen.fullScreen;
		
		 mainCamera=Camera.main;
		    mainCamera.aspect=1.333333333f;
		
		 Invoke ("initGame", 0.1f);
	}
	void initGame ()
	{
		// Read at curnumLiwu*2, so curmovie 0, 1, 2 picks personArr[0], [1], [0].
		int[] personindexArr = new int[6]{0,0,1,2,0,1};

		curnumLiwu = cc.curmovie;
		// The clone replaces the reference held in person; the scene object it was placed over is
		// left as it was.
		person = (GameObject)Instantiate (personArr [personindexArr [curnumLiwu * 2]], person.transform.position, person.transform.rotation);
		person2.GetComponent<SpriteRenderer> ().sprite = liwuArr [curnumLiwu];
		
		dianshi_show.GetComponent<SpriteRenderer>().sprite=null;
		// A choicelevel above 3 is reset to 1 and no table is built this round.
		if (cc.choicelevel > 3) {
						cc.choicelevel = 1;
						return;
				}
		
		// The saved stage value replaces choicelevel before the table is built.
		cc.choicelevel = DataBase.shareData().getStageValue();
		gotoLevel (cc.choicelevel);
	}

	/// <summary>
	/// Current stage row; -1 before play so the first begin builds stage 0, and 6 once the last
	/// right pick sends the character to person2.
	/// </summary>
	int curlevel2 = -1;
	/// <summary>
	/// Fills levelArr for level 1 (random pick per row), 2 or 3 (fixed trios in shuffled column
	/// order). Any other value leaves the table empty.
	/// </summary>
	void gotoLevel(int num)
	{

		curlevel = num;
		if (curlevel == 1) {
						for (int j =0; j< 6; j++) {
				
								int[] random = new int[3]{0,1,2};
								// A fresh column order per row, so each column mixes the three
								// kinds of image.
								random=cc.randomSort(random);
								cc.log (j);
				
								// Range(0, Length) can return any index, so two rows may repeat a
								// name.
								levelArr [j, random [0]] = feichuanArr [Random.Range (0, feichuanArr.Length)];
								levelArr [j, random [1]] = huojianArr [Random.Range (0, huojianArr.Length)];
								levelArr [j, random [2]] = xingqiuArr [Random.Range (0, xingqiuArr.Length)];
						}
				}

		if (curlevel == 2) {
			int[] random = new int[3]{0,1,2};
			random=cc.randomSort(random);

			levelArr [0, random [0]] = feichuanArr [0];
			levelArr [0, random [1]] = feichuanArr [4];
			levelArr [0, random [2]] = feichuanArr [5];

			random=cc.randomSort(random);

			levelArr [1, random [0]] = feichuanArr [0];
			levelArr [1, random [1]] = feichuanArr [2];
			levelArr [1, random [2]] = feichuanArr [3];

			random=cc.randomSort(random);

			levelArr [2, random [0]] = feichuanArr [6];
			levelArr [2, random [1]] = feichuanArr [7];
			levelArr [2, random [2]] = feichuanArr [8];

			random=cc.randomSort(random);

			levelArr [3, random [0]] = huojianArr [0];
			levelArr [3, random [1]] = huojianArr [1];
			levelArr [3, random [2]] = huojianArr [2];

			random=cc.randomSort(random);
			
			levelArr [4, random [0]] = huojianArr [3];
			levelArr [4, random [1]] = huojianArr [4];
			levelArr [4, random [2]] = huojianArr [5];
			
			random=cc.randomSort(random);
			
			levelArr [5, random [0]] = xingqiuArr [4];
			levelArr [5, random [1]] = xingqiuArr [9];
			levelArr [5, random [2]] = xingqiuArr [10];
				}

		if (curlevel == 3) {
						int[] random = new int[3]{0,1,2};
						random=cc.randomSort(random);
						
						levelArr [0, random [0]] = feichuanArr [9];
						levelArr [0, random [1]] = feichuanArr [10];
						levelArr [0, random [2]] = feichuanArr [11];
						
						random=cc.randomSort(random);
						
						levelArr [1, random [0]] = huojianArr [6];
						levelArr [1, random [1]] = huojianArr [7];
						levelArr [1, random [2]] = huojianArr [8];
						
						random=cc.randomSort(random);
						
						levelArr [2, random [0]] = huojianArr [9];
						levelArr [2, random [1]] = huojianArr [10];
						levelArr [2, random [2]] = huojianArr [11];
						
						random=cc.randomSort(random);
						
						levelArr [3, random [0]] = xingqiuArr [0];
						levelArr [3, random [1]] = xingqiuArr [1];
						levelArr [3, random [2]] = xingqiuArr [2];
						
						random=cc.randomSort(random);
						
						levelArr [4, random [0]] = xingqiuArr [5];
						levelArr [4, random [1]] = xingqiuArr [6];
						levelArr [4, random [2]] = xingqiuArr [7];
						
						random=cc.randomSort(random);
						
						levelArr [5, random [0]] = xingqiuArr [3];
						levelArr [5, random [1]] = xingqiuArr [11];
						levelArr [5, random [2]] = xingqiuArr [12];
				}
		}

    /// <summary>
    /// Builds row curlevel2+1 after resetting the scene and character animations; does nothing once
    /// curlevel2 is past 5.
    /// </summary>
    public void begin (){
		 if (curlevel2 > 5) {
						return;
				}
		Instantiate(lizi_2,this.person.transform.position+new Vector3(2,1,0),Quaternion.identity);
		GameObject.Find ("genghuantupian").GetComponent<AudioSource> ().Play ();
		
		GetComponent<Animator>().SetInteger ("move", 0);
		this.person.GetComponent<Animator> ().SetBool ("run", false);
		
		cc.log ("************");
		cc.log (curlevel2);
		gotoLevel2 (1 + curlevel2);
	}
	/// <summary>
	/// Also used by xuancuole to rebuild the current stage, which reshuffles the textures and may
	/// move the answer.
	/// </summary>
	void gotoLevel2(int num)
	{
		curlevel2 = num;
		// Each name must exist under Resources/game; a missing one loads null and the width read
		// below throws.
		Texture2D texture2D = (Texture2D)Resources.Load ("game/" + levelArr [curlevel2, 0], typeof(Texture2D));
		Texture2D texture2D2 = (Texture2D)Resources.Load ("game/" + levelArr [curlevel2, 1], typeof(Texture2D));
		Texture2D texture2D3 = (Texture2D)Resources.Load ("game/" + levelArr [curlevel2, 2], typeof(Texture2D));
		Texture2D[] textureArr = new Texture2D[3]{texture2D, texture2D2, texture2D3};
		// Shuffling after loading separates tile group order from the table's column order; the
		// answer is then chosen by position.
		textureArr = cc.randomSort (textureArr);
		rightnum =Random.Range(0,3);
		cc.log (rightnum);
		cc.log ("----------");
		
		// Example: if textureArr is [B, A, C] and rightnum is 1, the screen shows A and group
		// dibanArr[3s+1] shows A with selectNum 1.
		dianshi_show.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureArr [rightnum], new Rect (0, 0, textureArr [rightnum].width, textureArr [rightnum].height), new Vector2 (0.5F, 0.5F));
		
		
		foreach (Transform t in dibanArr[curlevel2*3].transform) {
						t.gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureArr [0], new Rect (0, 0, textureArr [0].width, textureArr [0].height), new Vector2 (0.5F, 0.5F));
						t.gameObject.GetComponent<xuanzhe> ().selectNum = 0;
				}
		foreach (Transform t in dibanArr[curlevel2*3+1].transform) {
						t.gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureArr [1], new Rect (0, 0, textureArr [1].width, textureArr [1].height), new Vector2 (0.5F, 0.5F));
						t.gameObject.GetComponent<xuanzhe> ().selectNum = 1;
				}
		foreach (Transform t in dibanArr[curlevel2*3+2].transform) {
						t.gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (textureArr [2], new Rect (0, 0, textureArr [2].width, textureArr [2].height), new Vector2 (0.5F, 0.5F));
						t.gameObject.GetComponent<xuanzhe> ().selectNum = 2;
				}
		
		// Input unlocks only after all three groups are painted.
		clicklock = false;
		
	}

	/// <summary>
	/// A blank sprite makes xuanzhe ignore taps, so this also disables the stage's tiles.
	/// </summary>
	private void tupianHide(){
		foreach (Transform t in dibanArr[curlevel2*3].transform) {
			t.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}
		foreach (Transform t in dibanArr[curlevel2*3+1].transform) {
			t.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}
		foreach (Transform t in dibanArr[curlevel2*3+2].transform) {
			t.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}
	}
	/// <summary>
	/// Called by personInChoice when the character arrives, with the selectNum stored at tap time.
	/// </summary>
	public void select (int num){
				
				// xuanduile raises curlevel2 to 6 at the last stage, so the arrival at person2
				// lands here and ends the round.
				if (curlevel2 == 6) {
						cc.log ("结束");
						success ();
						return;
				}
				selectNum = num;
				if (rightnum == selectNum) {
						cc.log ("选对了");
						
						tupianHide ();
						Instantiate (lizi_3, curdiban.parent.transform.position + new Vector3 (0, 0, 0), Quaternion.identity);
						GameObject.Find ("right_color").GetComponent<AudioSource> ().Play ();
						// Swaps the tapped group's image to its spriteA.
						curdiban.parent.GetComponent<diban> ().changediban ();
						xuanduile ();
				}
				else {
						cc.log ("选错了");
						GameObject.Find ("xiac").GetComponent<AudioSource> ().Play ();
						tupianHide ();
						xuancuole ();
				}
		}
	
	/// <summary>
	/// Stage 4 goes straight to stage 5 with no walk; stages 0 to 3 start the scene's move
	/// animation and wait for begin to build the next row.
	/// </summary>
	public void xuanduile (){
		if (curlevel2 == 4) {
			gotoLevel2 (1 + curlevel2);
			return;
				}
		
		GameObject.Find ("pinmuyidong").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("zoulu").GetComponent<AudioSource> ().Play ();
		
		// Example: after stage 0, move becomes 1.
		GetComponent<Animator>().SetInteger ("move", curlevel2+1);
		this.person.GetComponent<Animator> ().SetBool ("run", true);
		if(curlevel2==5){
			GameObject.Find ("zoulu").GetComponent<AudioSource> ().Play ();
			this.person.GetComponent<Animator> ().SetBool ("run", true);
			// Raising curlevel2 to 6 here is what makes the next select call end the round.
			curlevel2 = curlevel2 + 1;
			
			this.person.GetComponent<personInChoice> ().runto (person2.transform.position + new Vector3 (0, 2, 0));
		}	
	}
		/// <summary>
		/// Drops the wrong tile below the character in draw order and starts diban's fall; the same
		/// stage is then rebuilt, its taps locked until huanyuan puts the tile back.
		/// </summary>
		private void xuancuole()
		{
			
				// Tile drawn just behind the character so it sinks beneath it.
				curdiban.parent.transform.GetComponent<SpriteRenderer> ().sortingOrder = -21;
				this.person.transform.GetComponent<SpriteRenderer> ().sortingOrder = -20;
				// diban moves this instance down together with the tile.
				curdiban.parent.GetComponent<diban> ().person = this.person;
				// Starts diban's fall: both move down at 20 units per second for about one second,
				// then bofandonghua runs.
				curdiban.parent.GetComponent<diban> ().xiac = 1.0f;
				
				gotoLevel2 (curlevel2);
				// Set after gotoLevel2, which unlocks, so taps stay blocked during the fall.
				clicklock = true;
		}
	
	/// <summary>
	/// Spawns prefeb at this object's x and y and starts a 2-second countdown; when Update drains
	/// it, fail restores the scene.
	/// </summary>
	public void bofandonghua(){
		
		donghua = (GameObject)Instantiate (prefeb, new Vector3 (transform.position.x, transform.position.y, 0), transform.rotation);
		time = 2.0f;
	}
	
	public  void success(){
		// Sets AddIndex to 3 only when the saved stage value equals Stage3 (default 1) and is
		// below 3.
		if(DataBase.shareData().getStageValue()==PlayerPrefs.GetInt("Stage3",1)&&DataBase.shareData().getStageValue()<3)
		{
			PlayerPrefs.SetInt("AddIndex",3);
		}


	
		GameObject.Find ("bgmusic").GetComponent<AudioSource> ().Stop ();
				this.person.SetActive (false);
				person2.SetActive (false);
		Handheld.PlayFullScreenMovie (MovieArr[cc.curmovie*2+1], Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);

				// BackToMenuCall shows liziObj, plays EndSound and leaves for mainScene 2 seconds
				// later.
				Invoke ("BackToMenuCall", 0.1f);
		}
		private	void BackToMenuCall()
		{
				liziObj.SetActive (true);
				GameObject.Find ("EndSound").GetComponent<AudioSource> ().Play ();
				Invoke ("BackToMenuPress", 2);
		}
	
	public void fail(){
		huanyuan ();
	}
	/// <summary>
	/// Undoes a miss: the character returns to where its last runto began, the tile to where
	/// diban.Start found it, and input unlocks.
	/// </summary>
	private void huanyuan(){
		
		Destroy (donghua);
		this.person.transform.position = this.person.GetComponent<personInChoice> ().prevpoint;
		// Lifts the character back above the tile after xuancuole lowered both.
		this.person.GetComponent<SpriteRenderer> ().sortingOrder = -8;
		curdiban.parent.transform.position = curdiban.parent.GetComponent<diban> ().prevpoint;
		clicklock = false;
	}
	// Update is called once per frame
	void Update ()
	{
		
		if (time > 0) {
						time -= Time.deltaTime;
						// The first frame that leaves time below 0.02 zeroes it, so fail runs
						// once, close to 2 seconds after the start.
						if (time < 0.02) {
								time = 0;
								fail ();
						}
				}
		
		// Android's back key arrives as Escape; it leaves for mainScene at any point.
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

/// <summary>
/// Tile group that can sink with the character after a miss and be put back later.
/// </summary>
public class diban:MonoBehaviour{
	public Sprite spriteA;
	public GameObject person;
	public Vector3 prevpoint;
	public float xiac;
	void Start(){
		// Found by scene name; xuancuole overwrites it with the active character before a fall.
		person = GameObject.Find ("person");
		// Start position that huanyuan uses to put the tile back.
		prevpoint = transform.position;
		// Children start blank so taps do nothing until gotoLevel2 paints them.
		foreach (Transform t in transform) {
						t.GetComponent<SpriteRenderer> ().sprite = null;
				}
	}
	void Update(){
		if (xiac > 0) {
			xiac-=Time.deltaTime;
			transform.Translate(Vector3.down*Time.deltaTime*20);
			person.transform.Translate(Vector3.down*Time.deltaTime*20);
			if (xiac < 0.02) {
				// xiac is zeroed right after, so this runs once per fall.
				Camera.main.GetComponent<dianshi>().bofandonghua();
				xiac =0;
			}
		}
	}

	private void show(){
		
	}
	public void changediban(){
		GetComponent<SpriteRenderer> ().sprite = spriteA;
	}
}

/// <summary>
/// Walks the character to a target in about one second and reports the arrival to dianshi.select.
/// </summary>
public class personInChoice:MonoBehaviour{
	public Vector3 toPosition;
	public dianshi dianshicor;
	/// <summary>
	/// Where the last walk began; huanyuan returns the character there after a miss.
	/// </summary>
	public Vector3 prevpoint;
	private Vector3 direct;
	private float time;
	/// <summary>
	/// True while idle; runto clears it so Update moves the character.
	/// </summary>
	private bool lockcon=true;
	// Use this for initialization
	void Start ()
	{
		prevpoint = transform.position;
		dianshicor = Camera.main.GetComponent<dianshi> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		
		// Moves only while a walk is pending and the Animator's run flag is set; clearing run
		// elsewhere pauses the walk.
		if (!lockcon && GetComponent<Animator>().GetBool("run")) {				
			
			time+=Time.deltaTime;
			// direct is the whole offset, so speed equals that distance per second: a target 6
			// units away is reached in about one second.
			transform.Translate (direct * Time.deltaTime);
			// Snaps once within 0.4 units, or once the second is up, since a frame step can
			// overshoot the exact point.
			if (Vector3.Distance (transform.position, toPosition) < 0.4f || time >= 1.0f) {
				time=0.0f;
				lockcon=true;
				cc.log(time);
			    transform.position=toPosition;
				GetComponent<Animator>().SetBool("run",false);
				// Reports with the tile index xuanzhe saved at tap time.
				dianshicor.select(dianshicor.selectNum);
			}
		}
	
	
	}

	public void runto(Vector3 point){
		lockcon = false;
				// Recorded before moving so huanyuan can undo this walk.
				prevpoint = transform.position;
		
				GetComponent<Animator>().SetBool ("run", true);
		
				toPosition = point;
				direct = point - transform.position;
	}
	public void scaleto(){
	}
}

/// <summary>
/// One tappable tile; gotoLevel2 sets its selectNum to the index of the texture it shows.
/// </summary>
public class xuanzhe:MonoBehaviour{
	public int selectNum;
	public dianshi dianshicor;
	public GameObject parent;

	// Use this for initialization
	void Start ()
	{
		parent = transform.parent.gameObject;
		dianshicor=Camera.main.GetComponent<dianshi>();
		transform.localScale=new Vector3(0.9f,0.9f,1);
	}
	
	// Update is called once per frame
	void Update ()
	{

		
	}
	
	void OnMouseDown(){
		// Taps are ignored during a walk or fall, and on tiles left blank by diban.Start or
		// tupianHide.
		if (dianshicor.clicklock || GetComponent<SpriteRenderer> ().sprite == null){
			return;
		}
		
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		
		
		// Locked before the walk starts so a second tap cannot start another.
		dianshicor.clicklock = true;

		dianshicor.person.GetComponent<personInChoice> ().runto (parent.transform.position + new Vector3 (0, 2, 0));
		dianshicor.selectNum = selectNum;
		dianshicor.curdiban = this;
				
	}

}

/// <summary>
/// Static state shared across scenes, plus logging and shuffling helpers.
/// </summary>
public class cc{
	/// <summary>
	/// Read from DataBase when cc is first used.
	/// </summary>
	public static int choicelevel = DataBase.shareData().getStageValue();
	/// <summary>
	/// Movie pair index; shiping1 and dianshi set it to 0 to 2 and shiping2 reads it.
	/// </summary>
	public static int curmovie=1;
	public static void log<T>(T obj){
		Debug.Log (obj);
	}
	
	/// <summary>
	/// Returns a new array built by repeatedly removing a random element from a copy; the input is
	/// left unchanged. Example: for {0,1,2}, picking index 1, then 0, then 0 gives {1,0,2}.
	/// </summary>
	public   static T[]  randomSort<T>(T[] arr)
	{
		if (arr.Length < 0) {
			return arr;
		}
		List<T> list = arr.ToList();
		List<T> listResult=new List<T>();
		while (list.Count > 0) {
			int i=Random.Range(0,list.Count);
			T obj=list[i];
			listResult.Add(obj);
			list.RemoveAt(i);				
		}
		return listResult.ToArray();
	}

}
