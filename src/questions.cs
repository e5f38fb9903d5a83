/*
 * Builds a six-question matching round and counts correct answers to move the scene along. Start
 * shuffles nine ids and places the first six as question sprites in slots gobj_0 to gobj_5. It
 * then shuffles the slot orders and places the matching answers, so answers to questions 0-2 land
 * in answer slots 0-2 and answers to questions 3-5 land in slots 3-5. items calls countOfAnswer on
 * each correct drop. At three, the background slides left after a second; at six, the spaceship
 * and background start their game-over sequences after a second.
 */
using UnityEngine;
using System.Collections;

public class questions : MonoBehaviour 
{
	public GameObject gobj_shipContainer;
	public GameObject gobj_0;
	public GameObject gobj_1;
	public GameObject gobj_2;
	public GameObject gobj_3;
	public GameObject gobj_4;
	public GameObject gobj_5;
	public GameObject gobj_ans0;
	public GameObject gobj_ans1;
	public GameObject gobj_ans2;
	public GameObject gobj_ans3;
	public GameObject gobj_ans4;
	public GameObject gobj_ans5;
	
	GameObject gobj_Temp;

	int in_CountOfAnswer;

	/// <summary>
	/// A permutation of 0..8; only the first six entries become questions.
	/// </summary>
	int[] inAr_Question= new int[9];
	/// <summary>
	/// Permutations of slots 0..2 and 3..5; entry i names the slot for answer i or i+3.
	/// </summary>
	int[] inAr_PositionOfAns= new int[3];
	int[] inAr_PositionOfAns2= new int[3];

	/// <summary>
	/// Start reassigns this only after the answers are built, so addAnswerToParent sees this
	/// initializer value, the stage value minus one.
	/// </summary>
	int in_difficultyLevel=DataBase.shareData().getStageValue()-1;

	void Start () 
	{
		// Binds the meteor tween handler on the background before the round is built.
		transform.GetComponent<dragBG> ().init ();
		RandomQuestion();
		addQuestionToParent ();
		randomPositionOfAnswers ();
		addAnswerToParent ();
		in_difficultyLevel = DataBase.shareData ().getStageValue ();
	}

	public void setDifficultLevel(int in_Level)
	{
		in_difficultyLevel = in_Level;
	}

	public int getDifficultLevel()
	{
		return in_difficultyLevel;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void countOfAnswer() 
	{
		in_CountOfAnswer++;
		
		// Only the exact counts 3 and 6 act; any other count just increments.
		if (in_CountOfAnswer == 3) 
		{
			StartCoroutine (delayMoveBG ());
		}
		else if(in_CountOfAnswer==6)
		{
			StartCoroutine (delayGameOver ());
		}
	}

	private IEnumerator delayMoveBG()
	{
		yield return new WaitForSeconds (1.0f);
		// Starts the slide left toward -2879.
		transform.GetComponent<dragBG> ().in_direction = 1;
	}

	private IEnumerator delayGameOver()
	{
		yield return new WaitForSeconds (1.0f);
		GameOver ();
	}

	private void GameOver()
	{
		// Both start together; the spaceship later hands off to shipParent.
		gobj_shipContainer.GetComponent<spaceship> ().GameOver ();
		transform.GetComponent<dragBG> ().GameOver ();
	}
	
	private void addQuestionToParent() 
	{
		GameObject gobj_Temp;
		for(int i=0;i<6;i++)
		{
			gobj_Temp=initObjectQue(inAr_Question[i]);
			switch(i)
			{
				case 0:
					gobj_Temp.transform.parent=gobj_0.transform;
					break;
				case 1:
					gobj_Temp.transform.parent=gobj_1.transform;
					break;
				case 2:
					gobj_Temp.transform.parent=gobj_2.transform;
					break;
				case 3:
					gobj_Temp.transform.parent=gobj_3.transform;
					break;
				case 4:
					gobj_Temp.transform.parent=gobj_4.transform;
					break;
				case 5:
					gobj_Temp.transform.parent=gobj_5.transform;
					break;
			}
			gobj_Temp.transform.localScale=Vector3.one;	
			gobj_Temp.transform.localPosition=Vector3.zero;
			// Questions draw at depth 1, under the answers at depth 2.
			gobj_Temp.transform.GetComponent<UISprite> ().depth = 1;
			// items compares its own tag against this one on drop.
			gobj_Temp.AddComponent<itemQue>();
			gobj_Temp.GetComponent<itemQue>().in_QuestionTag=inAr_Question[i];
		}
	}

	private void randomPositionOfAnswers()
	{
		bool bo_duplicate=false;
		int in_Temp=0;
		int in_Count=0;
		// Rejection sampling: a draw already among the first in_Count entries is discarded and
		// redrawn. For example, draws 1,1,0,2 yield {1,0,2}.
		while(true)
		{
			in_Temp=Random.Range(0,3);
			for(int i=0;i<in_Count;i++)
			{
				if(inAr_PositionOfAns[i]==in_Temp)
				{
					bo_duplicate=true;
					break;
				}
			}
			if(bo_duplicate)
			{
				bo_duplicate=false;
				continue;
			}
			inAr_PositionOfAns[in_Count++]=in_Temp;
			bo_duplicate=false;
			if(in_Count==3)
			{
				break;
			}
		}

		// second array
		bo_duplicate=false;
		in_Temp=0;
		in_Count=0;
		while(true)
		{
			in_Temp=Random.Range(3,6);
			for(int i=0;i<in_Count;i++)
			{
				if(inAr_PositionOfAns2[i]==in_Temp)
				{
					bo_duplicate=true;
					break;
				}
			}
			if(bo_duplicate)
			{
				bo_duplicate=false;
				continue;
			}
			inAr_PositionOfAns2[in_Count++]=in_Temp;
			bo_duplicate=false;
			if(in_Count==3)
			{
				break;
			}
		}
	}

	private void addAnswerToParent() 
	{
		Debug.Log("difficult is "+in_difficultyLevel);
		GameObject gobj_Temp;
		for(int i=0;i<3;i++)
		{
			// Answer i belongs to question i, whose sprite sits in gobj_i; inAr_PositionOfAns[i]
			// picks which of answer slots 0-2 takes it.
			gobj_Temp=initObjectAns(inAr_Question[i]);
			switch(inAr_PositionOfAns[i])
			{
				case 0:
					gobj_Temp.transform.parent=gobj_ans0.transform;
					break;
				case 1:
					gobj_Temp.transform.parent=gobj_ans1.transform;
					break;
				case 2:
					gobj_Temp.transform.parent=gobj_ans2.transform;
					break;
			}
			gobj_Temp.transform.localScale=Vector3.one;	
			gobj_Temp.transform.localPosition=Vector3.zero;
			gobj_Temp.transform.GetComponent<UISprite> ().depth = 2;
			gobj_Temp.AddComponent<items>();
			// Same id as the question's tag, so a drop matches only its own question.
			gobj_Temp.GetComponent<items>().in_AnswerTag=inAr_Question[i];
			gobj_Temp.AddComponent<AudioSource>();
			// Level 1 tilts answers 90°, and level 2 spins them once every 3 s in a loop; items
			// undoes both on a correct drop. Other levels leave answers upright.
			if(in_difficultyLevel==1)
			{
				gobj_Temp.transform.localRotation=Quaternion.Euler(0,0,90);
			}
			else if(in_difficultyLevel==2)
			{
				gobj_Temp.AddComponent<TweenRotation>();
				gobj_Temp.GetComponent<TweenRotation>().from=Vector3.zero;
				gobj_Temp.GetComponent<TweenRotation>().to=new Vector3(0,0,360);
				gobj_Temp.GetComponent<TweenRotation>().duration=3.0f;
				gobj_Temp.GetComponent<TweenRotation>().style=UITweener.Style.Loop;
			}
		}

		// second array
		for(int i=0;i<3;i++)
		{
			// The offset of 3 pairs these answers with questions 3-5 and slots 3-5.
			gobj_Temp=initObjectAns(inAr_Question[i+3]);
			switch(inAr_PositionOfAns2[i])
			{
				case 3:
					gobj_Temp.transform.parent=gobj_ans3.transform;
					break;
				case 4:
					gobj_Temp.transform.parent=gobj_ans4.transform;
					break;
				case 5:
					gobj_Temp.transform.parent=gobj_ans5.transform;
					break;
			}
			gobj_Temp.transform.localScale=Vector3.one;	
			gobj_Temp.transform.localPosition=Vector3.zero;
			gobj_Temp.transform.GetComponent<UISprite> ().depth = 2;
			gobj_Temp.AddComponent<items>();
			gobj_Temp.GetComponent<items>().in_AnswerTag=inAr_Question[i+3];
			gobj_Temp.AddComponent<AudioSource>();
			if(in_difficultyLevel==1)
			{
				gobj_Temp.transform.localRotation=Quaternion.Euler(0,0,90);
			}
			else if(in_difficultyLevel==2)
			{
				gobj_Temp.AddComponent<TweenRotation>();
				gobj_Temp.GetComponent<TweenRotation>().from=Vector3.zero;
				gobj_Temp.GetComponent<TweenRotation>().to=new Vector3(0,0,360);
				gobj_Temp.GetComponent<TweenRotation>().duration=3.0f;
				gobj_Temp.GetComponent<TweenRotation>().style=UITweener.Style.Loop;
			}
		}
	}

	/// <summary>
	/// Ids 0-5 pick one of two art variants at random, while 6-8 have a single variant. The loaded
	/// object is kept in the gobj_Temp field and returned.
	/// </summary>
	private GameObject initObjectAns(int in_Temp)
	{
		int in_RandomPic;
		switch(in_Temp)
		{
			case 0:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_0_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_0_1"));
				}
				break;
			case 1:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_1_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_1_1"));
				}
				break;
			case 2:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_2_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_2_1"));
				}
				break;
			case 3:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_3_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_3_1"));
				}
				break;
			case 4:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_4_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_4_1"));
				}
				break;
			case 5:
				in_RandomPic=Random.Range(0,2);
				if(in_RandomPic==0)
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_5_0"));
					
				}
				else
				{
					gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_5_1"));
				}
				break;
			case 6:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_6_0"));
				break;
			case 7:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_7_0"));
				break;
			case 8:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_8_0"));
				break;
		}
		return gobj_Temp;
	}

	/// <summary>
	/// Loads the question sprite for an id 0-8 by prefab name into the gobj_Temp field.
	/// </summary>
	private GameObject initObjectQue(int in_Temp)
	{
		switch(in_Temp)
		{
			case 0:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_0"));
				break;
			case 1:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_1"));
				break;
			case 2:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_2"));
				break;
			case 3:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_3"));
				break;
			case 4:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_4"));
				break;
			case 5:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_5"));
				break;
			case 6:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_6"));
				break;
			case 7:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_7"));
				break;
			case 8:
				gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/qAnda_8"));
				break;
		}
		return gobj_Temp;
	}

	private void RandomQuestion()
	{
		bool bo_duplicate=false;
		int in_Temp=0;
		int in_Count=0;
		while(true)
		{
			// Draws 0..8 until all nine distinct ids are placed, a full shuffle even though only
			// six are used.
			in_Temp=Random.Range(0,9);
			for(int i=0;i<in_Count;i++)
			{
				if(inAr_Question[i]==in_Temp)
				{
					bo_duplicate=true;
					break;
				}
			}
			if(bo_duplicate)
			{
				bo_duplicate=false;
				continue;
			}
			inAr_Question[in_Count++]=in_Temp;
			bo_duplicate=false;
			if(in_Count==9)
			{
				break;
			}
		}
	}
}
