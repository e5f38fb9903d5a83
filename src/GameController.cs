/*
 * Runs a six-question pattern quiz in which each question lays six pieces on floor slots in a
 * repeating pattern and leaves one hidden. initQuestion builds the pieces and starts their
 * scale-in tweens, whose completions count up in setFloorBack until it highlights the shape or
 * color button row. changeAnswer moves the highlight and checkAnswer turns it into a preview and
 * compares it with the hidden piece's prefabScript values. A correct answer either opens a second,
 * color step or chains previewDidDisappear, prepareInitQuestion and prepareInitQuestion1 back into
 * initQuestion. These timed callbacks share nowIndex, nowSelect, currentAnswerList,
 * anotherProperty and canTouch, and StartShow, Show1, Show2 and ShowEnd run a hint demo once per
 * scene load.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Activated when all six questions are done, two seconds before backPress loads mainScene.
	/// </summary>
	public GameObject liziObj;

	/// <summary>
	/// Piece prefabs; Start files them in prefabDict under a color name plus a shape digit 1 to 3,
	/// such as "red2", the same key format initQuestion concatenates.
	/// </summary>
	public GameObject purple1;
	public GameObject purple2;
	public GameObject purple3;
	public GameObject red1;
	public GameObject red2;
	public GameObject red3;
	public GameObject yellow1;
	public GameObject yellow2;
	public GameObject yellow3;

	/// <summary>
	/// Lamp sprite that checkAnswer swaps on a wrong answer and dealWrongBack restores one second
	/// later.
	/// </summary>
	public GameObject LightSprite;
	/// <summary>
	/// Particle1 is spawned at a fixed spot on each final correct answer and Particle2 above the
	/// revealed piece in previewDidDisappear; removeParticle destroys both copies.
	/// </summary>
	public GameObject Particle1;
	public GameObject Particle2;
	public GameObject WenhaoSpr;

	/// <summary>
	/// The four background objects RandomBgMovement picks from; each needs an ObjInBgScript
	/// component.
	/// </summary>
	private List<GameObject> BgObjList;
	/// <summary>
	/// Six floor slots; piece i is placed 30 units above FloorList[i], so pieces and slots share
	/// indices 0 to 5.
	/// </summary>
	private List<GameObject> FloorList;
	private Dictionary<string,GameObject> prefabDict;
	private GameObject PanelObj;
	/// <summary>
	/// Pieces of the current question in floor order; destroyed in prepareInitQuestion1 and then
	/// cleared at the next initQuestion.
	/// </summary>
	private List<GameObject> objList;
	/// <summary>
	/// Shape and color button rows of three, whose UISprite serves as the highlight; their index
	/// order must match the digits 1, 2, 3 and the colors purple, red, yellow that checkAnswer maps
	/// nowSelect to.
	/// </summary>
	private List<GameObject> shapList;
	private List<GameObject> colorList;

    /// <summary>
    /// Stage read from DataBase in Start; values 1 to 4 each pick a layout in initQuestion, and
    /// above 2 the hidden slot becomes random instead of the last one.
    /// </summary>
    private int LevelValue = 1;
    /// <summary>
    /// One-based number of the next question to build; initQuestion raises it after building, so
    /// while a question is played it equals that question's number plus one, and past 6 the round
    /// ends.
    /// </summary>
    private int nowIndex = 1;

	/// <summary>
	/// The active button row, shapList or colorList; null between questions until setFloorBack sets
	/// it.
	/// </summary>
	private List<GameObject> currentAnswerList;
	/// <summary>
	/// Index 0 to 2 of the highlighted button in currentAnswerList.
	/// </summary>
	private int nowSelect;

	/// <summary>
	/// Property all pieces of a question share: a color name when they differ only in shape, a
	/// shape digit when they differ only in color. Empty in two-step questions until the shape is
	/// answered, after which it holds that digit.
	/// </summary>
	private string anotherProperty;
	/// <summary>
	/// Preview sprites keyed like prefabDict, plus bare digits "1" to "3" for the shape-only
	/// preview shown in the first step of a two-step question.
	/// </summary>
	private Dictionary<string,GameObject> previewDict;
	private GameObject holdPreview;
	/// <summary>
	/// Gates changeAnswer and checkAnswer; false while pieces animate, the hint demo runs or
	/// wrong-answer feedback shows.
	/// </summary>
	private bool canTouch;
	/// <summary>
	/// True when both color and shape differ, so the player answers shape first and then color.
	/// </summary>
	private bool dealByStep;
	/// <summary>
	/// Floor slot whose piece stays at zero width for the player to work out.
	/// </summary>
	private int answerIndex;
	/// <summary>
	/// Counts finished scale-in tweens; the fifth, meaning every visible piece is shown, lets
	/// setFloorBack pick the answer row.
	/// </summary>
	private int backedObjCount;
	private GameObject holdParticle1;
	private GameObject holdParticle2;

	public GameObject RightSound;
	public GameObject WrongSound;
	public GameObject StarsRain;
	public GameObject BgPanel;

	/// <summary>
	/// Steps of the opening hint demo; once it passes 3, later questions allow input as soon as
	/// their pieces are shown.
	/// </summary>
	private int showSetp;
	/// <summary>
	/// Button whose TweenScale pulses at the end of the hint demo.
	/// </summary>
	public GameObject GreenBtn;

	// Use this for initialization
	void Start () {
        LevelValue = DataBase.shareData().getStageValue();


		PanelObj = GameObject.Find("Panel");

		GameObject obj1 = GameObject.Find("obj1");
		GameObject obj2 = GameObject.Find("obj2");
		GameObject obj3 = GameObject.Find("obj3");
		GameObject obj4 = GameObject.Find("obj4");
		BgObjList = new List<GameObject>();
		BgObjList.Add(obj1);
		BgObjList.Add(obj2);BgObjList.Add(obj3);BgObjList.Add(obj4);

		FloorList = new List<GameObject>();
		FloorList.Add(GameObject.Find("floor1"));
		FloorList.Add(GameObject.Find("floor2"));
		FloorList.Add(GameObject.Find("floor3"));
		FloorList.Add(GameObject.Find("floor4"));
		FloorList.Add(GameObject.Find("floor5"));
		FloorList.Add(GameObject.Find("floor6"));

		// Keys are a color name plus a shape digit, matching the strings initQuestion concatenates
		// before looking prefabs up here.
		prefabDict = new Dictionary<string, GameObject>();
		prefabDict.Add("purple1",purple1);prefabDict.Add("purple2",purple2);prefabDict.Add("purple3",purple3);
		prefabDict.Add("red1",red1);prefabDict.Add("red2",red2);prefabDict.Add("red3",red3);
		prefabDict.Add("yellow1",yellow1);prefabDict.Add("yellow2",yellow2);prefabDict.Add("yellow3",yellow3);
		objList = new List<GameObject>();

		shapList = new List<GameObject>();
		shapList.Add(GameObject.Find("short"));shapList.Add(GameObject.Find("mid"));shapList.Add(GameObject.Find("tall"));
		colorList = new List<GameObject>();
		colorList.Add(GameObject.Find("purple"));colorList.Add(GameObject.Find("red"));colorList.Add(GameObject.Find("yellow"));

		// Same color-plus-digit keys as prefabDict, so checkAnswer can show the preview matching
		// the player's choice.
		previewDict = new Dictionary<string, GameObject>();
		previewDict.Add("purple1",GameObject.Find("preView1"));previewDict.Add("purple2",GameObject.Find("preView2"));previewDict.Add("purple3",GameObject.Find("preView3"));
		previewDict.Add("red1",GameObject.Find("preView4"));previewDict.Add("red2",GameObject.Find("preView5"));previewDict.Add("red3",GameObject.Find("preView6"));
		previewDict.Add("yellow1",GameObject.Find("preView7"));previewDict.Add("yellow2",GameObject.Find("preView8"));previewDict.Add("yellow3",GameObject.Find("preView9"));
		//single
		previewDict.Add("1",GameObject.Find("preView10"));previewDict.Add("2",GameObject.Find("preView11"));previewDict.Add("3",GameObject.Find("preView12"));
		currentAnswerList = null;
		holdPreview = null;
		// Every 11 seconds, starting after 1, one random background object moves.
		InvokeRepeating("RandomBgMovement",1.0F,11);
		// Show1 reads currentAnswerList, which setFloorBack sets once the pieces have grown in
		// (last delay 1.2 s plus 0.1 s); the first Show1 comes about 2 seconds after Start.
		initQuestion();
		Invoke("StartShow",1f);
	}

	// Update is called once per frame
	void Update () {
		// Only on Android does the Escape key, the back button there, leave the scene.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)){
				// go back to main
				this.backPress();
			}
        }
	}

	private void RandomBgMovement(){
		// Random.Range with int bounds excludes the upper bound, so any of the four objects can be
		// picked.
		int holdIndex = Random.Range(0,BgObjList.Count);
		BgObjList[holdIndex].GetComponent<ObjInBgScript>().playMovement();
	}

	private void initQuestion(){
        // nowIndex above 6 means six questions have been played, so the round ends instead of
        // building another.
        if (nowIndex > 6){
            //判断是否足够解锁下一关, 解锁进度

            if (DataBase.shareData().getStageValue() == PlayerPrefs.GetInt("Stage2", 1) &&
                    DataBase.shareData().getStageValue() <  4
                    )
            {
                // Progress is recorded only when the current stage equals the stored Stage2 value
                // (default 1) and is below 4; e.g. stage 2 with Stage2 stored as 2 sets AddIndex,
                // replaying stage 1 then does not.
                PlayerPrefs.SetInt("AddIndex", 2);
            }
            liziObj.SetActive(true);
			GameObject.Find("EndSound").GetComponent<AudioSource>().Play();
			// The two-second delay leaves time for the end sound and liziObj before the scene is
			// replaced.
			this.Invoke("backPress",2);
			return;
		}
		// Clears references only; the old pieces were already destroyed in prepareInitQuestion1.
		objList.Clear();
		dealByStep = false;
		backedObjCount = 0;

		// These locals shadow the colorList field, so inside this method colorList means color
		// names, not the button row. Picks are removed from the lists, so later picks always
		// differ from earlier ones.
		List<string> colorList = new List<string>(); colorList.Add("purple");colorList.Add("red");colorList.Add("yellow");
		List<string> shapeList = new List<string>();shapeList.Add("1");shapeList.Add("2");shapeList.Add("3");
		// In every case questions 1 and 2 share a shape and differ in color, 3 and 4 share a color
		// and differ in shape, and 5 and 6 differ in both and set dealByStep.
		switch(this.LevelValue){
		case 1:
		{
			string nameA = string.Empty;
			string nameB = string.Empty;
			GameObject prefabA = null;GameObject prefabB = null;
			// Removing B's color and shape before drawing A's makes A and B differ in both, e.g.
			// red3 and purple1.
			if (nowIndex>4){
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex];
				colorList.RemoveAt(holdIndex);
				nameA = colorList[Random.Range(0,colorList.Count)];
				holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];
				prefabB = prefabDict[nameB];
				anotherProperty = string.Empty;
				dealByStep = true;
			}
			else if (nowIndex>2){
				nameA = colorList[Random.Range(0,colorList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			else {
				nameA = shapeList[Random.Range(0,shapeList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex] + nameB;
				colorList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,colorList.Count);
				nameA = colorList[holdIndex] + nameA;
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			//show prefab
			for (int i=0;i<6;i++){
				GameObject obj = NGUITools.AddChild(PanelObj,prefabA);
				Vector3 holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj.transform.localPosition = holdPosition;
				obj.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj);
				i++;
				GameObject obj2 = NGUITools.AddChild(PanelObj,prefabB);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj2.transform.localPosition = holdPosition;
				obj2.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj2);
			}

			break;
		}
		// Picks pieces exactly as case 1; only the layout below differs.
		case 2:{
			string nameA = string.Empty;
			string nameB = string.Empty;
			GameObject prefabA = null;GameObject prefabB = null;
			if (nowIndex>4){
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex];
				colorList.RemoveAt(holdIndex);
				nameA = colorList[Random.Range(0,colorList.Count)];
				holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];
				prefabB = prefabDict[nameB];
				anotherProperty = string.Empty;
				dealByStep = true;
			}
			else if (nowIndex>2){
				nameA = colorList[Random.Range(0,colorList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			else {
				nameA = shapeList[Random.Range(0,shapeList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex] + nameB;
				colorList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,colorList.Count);
				nameA = colorList[holdIndex] + nameA;
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			//show prefab
			for (int i=0;i<6;i++){
				GameObject obj = NGUITools.AddChild(PanelObj,prefabA);
				Vector3 holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj.transform.localPosition = holdPosition;
				obj.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj);
				i++;
				GameObject obj2 = NGUITools.AddChild(PanelObj,prefabA);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj2.transform.localPosition = holdPosition;
				obj2.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj2);
				i++;
				GameObject obj3 = NGUITools.AddChild(PanelObj,prefabB);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj3.transform.localPosition = holdPosition;
				obj3.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj3);
			}
			break;
		}
		case 3:{
			string nameA = string.Empty;
			string nameB = string.Empty;
			GameObject prefabA = null;GameObject prefabB = null;
			if (nowIndex>4){
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex];
				colorList.RemoveAt(holdIndex);
				nameA = colorList[Random.Range(0,colorList.Count)];
				holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];
				prefabB = prefabDict[nameB];
				anotherProperty = string.Empty;
				dealByStep = true;
			}
			else if (nowIndex>2){
				nameA = colorList[Random.Range(0,colorList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,shapeList.Count);
				nameB += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			else {
				nameA = shapeList[Random.Range(0,shapeList.Count)];nameB = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,colorList.Count);
				nameB = colorList[holdIndex] + nameB;
				colorList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,colorList.Count);
				nameA = colorList[holdIndex] + nameA;
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];
			}
			//show prefab
			for (int i=0;i<6;i++){
				GameObject obj = NGUITools.AddChild(PanelObj,prefabA);
				Vector3 holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj.transform.localPosition = holdPosition;
				obj.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj);
				i++;
				GameObject obj2 = NGUITools.AddChild(PanelObj,prefabB);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj2.transform.localPosition = holdPosition;
				obj2.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj2);
				i++;
				GameObject obj3 = NGUITools.AddChild(PanelObj,prefabB);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj3.transform.localPosition = holdPosition;
				obj3.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj3);
			}
			break;
		}
		// Three distinct pieces: C takes a random value, A one of the two left, B the last
		// remaining one at index 0.
		case 4:{
			string nameA = string.Empty;
			string nameB = string.Empty;
			string nameC = string.Empty;
			GameObject prefabA = null;GameObject prefabB = null;GameObject prefabC = null;
			if (nowIndex>4){
				int holdIndex = Random.Range(0,colorList.Count);
				nameC = colorList[holdIndex];
				colorList.RemoveAt(holdIndex);

				holdIndex = Random.Range(0,colorList.Count);
				nameA = colorList[holdIndex];
				colorList.RemoveAt(holdIndex);
				nameB = colorList[0];
				holdIndex = Random.Range(0,shapeList.Count);
				nameC += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				nameB += shapeList[0];
				prefabA = prefabDict[nameA];
				prefabB = prefabDict[nameB];
				prefabC = prefabDict[nameC];
				anotherProperty = string.Empty;
				dealByStep = true;
			}
			else if (nowIndex>2){
				// All three share one color and take the three shapes in random order.
				nameA = colorList[Random.Range(0,colorList.Count)];nameB = nameA;nameC = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,shapeList.Count);
				nameC += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,shapeList.Count);
				nameA += shapeList[holdIndex];
				shapeList.RemoveAt(holdIndex);
				nameB += shapeList[0];
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];prefabC = prefabDict[nameC];
			}
			else {
				// All three share one shape and take the three colors in random order.
				nameA = shapeList[Random.Range(0,shapeList.Count)];nameB = nameA;nameC = nameA;
				anotherProperty = nameA;
				int holdIndex = Random.Range(0,colorList.Count);
				nameC = colorList[holdIndex] + nameC;
				colorList.RemoveAt(holdIndex);
				holdIndex = Random.Range(0,colorList.Count);
				nameA = colorList[holdIndex] + nameA;
				colorList.RemoveAt(holdIndex);
				nameB = colorList[0] + nameB;
				prefabA = prefabDict[nameA];prefabB = prefabDict[nameB];prefabC = prefabDict[nameC];
			}
			//show prefab
			for (int i=0;i<6;i++){
				GameObject obj = NGUITools.AddChild(PanelObj,prefabA);
				Vector3 holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj.transform.localPosition = holdPosition;
				obj.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj);
				i++;
				GameObject obj2 = NGUITools.AddChild(PanelObj,prefabB);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj2.transform.localPosition = holdPosition;
				obj2.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj2);
				i++;
				GameObject obj3 = NGUITools.AddChild(PanelObj,prefabC);
				holdPosition = FloorList[i].transform.localPosition;
				holdPosition.y += 30;
				obj3.transform.localPosition = holdPosition;
				obj3.transform.localScale = new Vector3(0,2,1);
				objList.Add(obj3);
			}
			break;
		}
		}

		//set floor
		answerIndex = this.LevelValue>2?Random.Range(0,6):5;
		// All but the hidden piece grow to full size one after another, 0.04 s apart starting
		// after 1 s, and each completion calls setFloorBack.
		for (int i=0;i<6;i++){
			if (i!=answerIndex){
				iTween.ScaleTo(objList[i],iTween.Hash("scale",new Vector3(1,1,1),"time",0.1f,"delay",1+0.04*i,"easetype",iTween.EaseType.linear,"oncomplete","setFloorBack","oncompletetarget",this.gameObject,"oncompleteparams",i));
			}
		}
		// Raised after building, so setFloorBack and checkAnswer see the current question's number
		// plus one.
		nowIndex += 1;
	}
	/// <summary>
	/// Runs once per finished scale-in tween and ignores its argument; on the fifth call the answer
	/// row is chosen and its first button highlighted.
	/// </summary>
	private void setFloorBack(int val){
		backedObjCount += 1;
		if (backedObjCount==5){
			if (dealByStep){
				currentAnswerList = shapList;
				this.nowSelect = 0;
				this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = true;
				canTouch = true;
			}
			else {
				// nowIndex is one past the current question here: 4 or 5 (questions 3 and 4, same
				// color) give 2 and choose the shape row, while 2 and 3 (questions 1 and 2) give 1
				// and choose the color row.
				if (nowIndex/2==2){
					currentAnswerList = shapList;
				}
				else {
					currentAnswerList = colorList;
				}
				this.nowSelect = 0;
				this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = true;
				// The first row grows in while the hint demo runs; ShowEnd opens touch after it.
				canTouch = showSetp > 3;
			}
		}
	}

	#region 对错选择

	/// <summary>
	/// Moves the highlight to the next button of the active row, wrapping from 2 back to 0.
	/// </summary>
	public void changeAnswer(){
		if (!canTouch){
			return;
		}
		this.currentAnswerList[nowSelect].GetComponent<UISprite>().enabled = false;
		if ((this.nowSelect = this.nowSelect + 1)>2){
			this.nowSelect = 0;
		}
		this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = true;
	}

	/// <summary>
	/// Builds a previewDict key from the highlighted button, shows that preview and checks the
	/// choice against the hidden piece.
	/// </summary>
	public void checkAnswer(){
		if (!canTouch){
			return;
		}
		string holdProperty = string.Empty;
		// With a known shared property the key is color then digit, e.g. red (index 1) chosen with
		// anotherProperty "3" gives "red3", and purple chosen with anotherProperty "2" gives
		// "purple2".
		if (anotherProperty!=string.Empty){
			//是否是颜色层
			if (this.currentAnswerList==this.colorList){
				switch (this.nowSelect) {
				case 1:{
					holdProperty = "red";
					break;
				}
				case 2:{
					holdProperty = "yellow";
					break;
				}
				default:{
					holdProperty = "purple";
					break;
				}
				}
				holdProperty += anotherProperty;
			}
			else {
				switch (this.nowSelect) {
				case 1:{
					holdProperty = "2";
					break;
				}
				case 2:{
					holdProperty = "3";
					break;
				}
				default:{
					holdProperty = "1";
					break;
				}
				}
				holdProperty = anotherProperty + holdProperty;
			}
		}
		else {
			// First step of a two-step question: the key is just the chosen digit, naming one of
			// the shape-only previews.
			switch (this.nowSelect) {
			case 1:{
				holdProperty = "2";
				break;
			}
			case 2:{
				holdProperty = "3";
				break;
			}
			default:{
				holdProperty = "1";
				break;
			}
			}
		}
		//delete holdPreView
		if (holdPreview!=null){
			holdPreview.GetComponent<UISprite>().enabled = false;
			holdPreview = null;
		}

		holdPreview = previewDict[holdProperty];
		holdPreview.GetComponent<UISprite>().enabled = true;
		holdPreview.transform.localScale = new Vector3(1,1,1);
		// Stays false until dealWrongBack, the color step or the next question enables input
		// again.
		canTouch = false;

		bool isCorrect = false;
		// nowSelect is compared directly with colorVal or shapeVal of the hidden piece, so those
		// values must use the same 0-to-2 order as the buttons.
		if ((this.currentAnswerList==this.colorList && nowSelect == this.objList[answerIndex].GetComponent<prefabScript>().colorVal)||(this.currentAnswerList==this.shapList && nowSelect==this.objList[answerIndex].GetComponent<prefabScript>().shapeVal)){
			isCorrect = true;
		}
		if (isCorrect){
			// A correct shape keeps its preview, stores the digit in anotherProperty and switches
			// to the color row, so the next key becomes a color plus that digit.
			if (dealByStep){
				dealByStep = false;
				this.anotherProperty = holdProperty;
				this.currentAnswerList[nowSelect].GetComponent<UISprite>().enabled = false;
				currentAnswerList = this.colorList;
				nowSelect = 0;
				this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = true;
				canTouch = true;
			}
			else {
				// Final correct answer: after 1.5 s the preview shrinks to zero width, and
				// previewDidDisappear continues toward the next question.
				GameObject obj1 = NGUITools.AddChild(PanelObj,this.Particle1);
				obj1.transform.localScale = new Vector3(100,46,100);
				obj1.transform.localPosition = new Vector3(770,-568,0);
				this.holdParticle1 = obj1;
				iTween.ScaleTo(holdPreview,iTween.Hash("scale",new Vector3(0,2,1),"time",0.2f,"delay",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","previewDidDisappear","oncompletetarget",this.gameObject,"oncompleteparams",holdPreview));

				RightSound.GetComponent<AudioSource>().Play();
			}
		}
		else {
			// Wrong answer: the lamp sprite changes for one second, then dealWrongBack restores it
			// and input.
			LightSprite.GetComponent<UISprite>().spriteName = "l1_display lamp_0002";
			Invoke("dealWrongBack",1);
			WrongSound.GetComponent<AudioSource>().Play();
		}
	}

	private void dealWrongBack(){
		LightSprite.GetComponent<UISprite>().spriteName = "l1_display lamp_0001";
		canTouch = true;
	}

	/// <summary>
	/// Restores the preview's scale so a later question can show it at full size, reveals the
	/// hidden piece after 1.2 s and removes the particles 2 s later; the reveal's completion leads
	/// on to the next question.
	/// </summary>
	private void previewDidDisappear(GameObject obj){
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<UISprite>().enabled = false;
		iTween.ScaleTo(objList[answerIndex],iTween.Hash("scale",new Vector3(1,1,1),"time",0.1f,"delay",1.2f,"easetype",iTween.EaseType.linear,"oncomplete","prepareInitQuestion","oncompletetarget",this.gameObject));

		Vector3 objPosition = FloorList[answerIndex].transform.localPosition;
		objPosition.y += 60;

		GameObject obj2 = NGUITools.AddChild(PanelObj,this.Particle2);
		obj2.transform.localScale = new Vector3(100,100,100);
		obj2.transform.localPosition = objPosition;
		this.holdParticle2 = obj2;
		this.Invoke("removeParticle",2);
	}

	/// <summary>
	/// The null checks let this run even when a particle was not spawned.
	/// </summary>
	private void removeParticle(){
		if (this.holdParticle1!=null){
			Destroy(this.holdParticle1);
			this.holdParticle1 = null;
		}

		if (this.holdParticle2!=null){
			Destroy(this.holdParticle2);
			this.holdParticle2 = null;
		}
	}

	private void prepareInitQuestion(){
		//wait for showing particle
		this.Invoke("prepareInitQuestion1",1.5f);
	}

	/// <summary>
	/// Destroys the pieces and removes the highlight before initQuestion builds the next question;
	/// currentAnswerList stays null until setFloorBack picks a row again.
	/// </summary>
	private void prepareInitQuestion1(){
		for (int i=0;i<objList.Count;i++){
			Destroy(objList[i]);
		}
		this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = false;
		currentAnswerList = null;
		initQuestion();
	}

	#endregion

	//返回到主界面
	public void backPress(){
		// Also called two seconds after the sixth question; loading mainScene replaces this scene.
		Application.LoadLevel("mainScene");
	}

    //开始第一次摇晃答案提醒引导
    private void StartShow(){
        // Postfix ++ compares before raising, so calls with 0, 1 and 2 each run Show1 after a
        // second, and the fourth call raises showSetp to 4 and runs Show2.
        canTouch = false;
        if (showSetp ++< 3){
            Invoke("Show1", 1.0f);
        }
        else {
            Show2();
        }
    }

    //改变？
    private void Show1()
    {
        // Same cycling as changeAnswer but ignoring canTouch; three steps 0 to 1 to 2 to 0 leave
        // the highlight on the first button.
        this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = false;
        if ((this.nowSelect = this.nowSelect + 1) > 2)
        {
            this.nowSelect = 0;
        }
        this.currentAnswerList[this.nowSelect].GetComponent<UISprite>().enabled = true;
        this.StartShow();
    }

    //答案动画
    private void Show2(){
        // Enabling the TweenScale component plays its animation until ShowEnd disables it 2.5 s
        // later.
        GreenBtn.GetComponent<TweenScale>().enabled = true;
        Invoke("ShowEnd", 2.5f);
    }

    //答案动画消失
    private void ShowEnd(){
        GreenBtn.GetComponent<TweenScale>().enabled = false;
        // Input for question 1 opens here, since setFloorBack left canTouch false while showSetp
        // was not yet above 3.
        canTouch = true;
    }

}
