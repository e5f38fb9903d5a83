/*
 * Loads every Texture2D under Resources/zifu, gives each object in zimuArr a random one as its
 * sprite, lays them in a row 0.8 units apart with random scale, then moves the group to a random
 * spot.
 */
using UnityEngine;

public class zifu : MonoBehaviour {
	public GameObject[] zimuArr;//生成几个字母
	Object[] Texs;
	// Use this for initialization
	void Start () {
		Texs = Resources.LoadAll("zifu",typeof(Texture2D));
		randomPosition();
	}
	void randomPosition ()
	{
		for (int i=0; i<zimuArr.Length; i++) 
		{
			Texture2D tex=Texs[Random.Range(0,Texs.Length)]as Texture2D;
			Sprite m_CurSprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f));
			
			zimuArr[i].GetComponent<SpriteRenderer>().sprite=m_CurSprite;
			
			zimuArr[i].transform.localPosition=new Vector3 (i*0.8f,0.0f,0.0f);
			zimuArr[i].transform.localScale=new Vector3 (Random.Range (0.5f,1.0f),Random.Range (0.5f,1.0f),1);
		}
		transform.position= new Vector3 (Random.Range(2.0f,11.0f),Random.Range(3.0f,10.0f),0);
	}
	// Update is called once per frame
	void Update () {
	}
}
