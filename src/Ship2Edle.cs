using UnityEngine;

/// <summary>
/// Rocks the object about z in a 2 s ping-pong. The angle scales with typeValue, and 0 means no
/// motion.
/// </summary>
public class Ship2Edle : MonoBehaviour 
{
	public int  typeValue = 0;
	// Use this for initialization
	void Start () 
	{
		iTween.RotateBy(gameObject,iTween.Hash("z",typeValue * 0.15f,
		    "islocal",true,
		    "time",2f,
		    "easetype",iTween.EaseType.easeInOutQuart,
		    "looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
