/*
 * Makes a star twinkle by looping its alpha with a ping-pong fade whose timing is random, chosen
 * by typeValue.
 */
using UnityEngine;

public class StarsScript : MonoBehaviour {

	public	int		typeValue;
	
	// Use this for initialization
	void Start () {
	
		// Type 1 stars also get a random uniform scale and fade fully out, while any other value
		// fades only to 0.3 and more slowly.
		if( typeValue == 1 )
		{
			float	randomScale	=	Random.Range(0.2f, 0.8f);
			transform.localScale	=	new Vector3(randomScale, randomScale, randomScale);
			
			iTween.FadeTo(gameObject, iTween.Hash( "time", Random.Range(0.5f, 3f), "amount", 0,
											  "delay", Random.Range(0.1f, 3f), "easetype", iTween.EaseType.linear,
											  "looptype", iTween.LoopType.pingPong));
		}
		else
		{
			iTween.FadeTo(gameObject, iTween.Hash( "time", Random.Range(3f, 6f), "amount", 0.3f,
											  "delay", Random.Range(0.1f, 3f), "easetype", iTween.EaseType.linear,
											  "looptype", iTween.LoopType.pingPong));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
