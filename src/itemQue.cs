/*
 * Tags a question sprite with its id; items sets it to -1 once matched.
 */
using UnityEngine;

public class itemQue : MonoBehaviour 
{
	public int in_QuestionTag;

}
