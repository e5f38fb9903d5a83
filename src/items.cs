using UnityEngine;

/// <summary>
/// A draggable answer picture; in_AnswerTag -1 means it is already placed and can no longer move.
/// </summary>
public class items : UIDragDropItem  
{
	public int in_AnswerTag;

	public void init()
	{
	}


	protected override void OnDragDropMove (Vector2 delta)
	{
		if (in_AnswerTag != -1) 
		{
			transform.localPosition += (Vector3)delta;
		}
	}
	/// <summary>
	/// A drop on a matching question snaps the answer onto it, clears both tags so neither can
	/// match again, and counts the answer. A wrong or answered question or any other surface sends
	/// it back to its slot origin.
	/// </summary>
	protected override void OnDragDropRelease(GameObject surface)
	{
		if (surface != null) 
		{
			if (in_AnswerTag != -1) 
			{
				itemQue temp0 = surface.GetComponent<itemQue> ();
				if (temp0 != null) 
				{
					if (temp0.in_QuestionTag != -1) 
					{
						if(temp0.in_QuestionTag==in_AnswerTag)
						{
							if (this.gameObject.GetComponent<TweenRotation>() != null) 
							{
								this.gameObject.GetComponent<TweenRotation>().enabled=false;
							}
							transform.parent=surface.transform.parent.transform;
							transform.localPosition=surface.transform.localPosition;
							// Clears any tilt left from difficulty 1 or 2.
							transform.localRotation=Quaternion.identity;
							transform.GetComponent<UISprite>().depth=2;
							// Assumes the question slot's grandparent holds the questions
							// component.
							transform.parent.transform.parent.GetComponent<questions>().countOfAnswer();
							in_AnswerTag=-1;
							temp0.in_QuestionTag=-1;

							GameObject gobj_Temp = (GameObject)Instantiate (Resources.Load ("Q/luoji_3"));
							gobj_Temp.transform.parent=this.transform;
							gobj_Temp.transform.localPosition=Vector3.zero;
							gobj_Temp.transform.localScale=Vector3.one;	

							PlaySoundByName (this.gameObject.transform.GetComponent<AudioSource> (), "Q/sound/right", false);
						}	
						else
						{
							Debug.Log ("wrong~");
							transform.localPosition=Vector3.zero;
							PlaySoundByName (this.gameObject.transform.GetComponent<AudioSource> (), "Q/sound/wrong", false);
						}				
					}	
					else
					{
						transform.localPosition=Vector3.zero;
					}
				} 
				else 
				{
					transform.localPosition=Vector3.zero;
				}
			}
		}
		base.OnDragDropRelease(surface);
	}

	public void PlaySoundByName(AudioSource audioSource, string clipName, bool isLoop)
	{
		AudioClip audioClip = Resources.Load (clipName) as AudioClip;
		if (audioClip == null)
			return;
		audioSource.clip = audioClip;
		audioSource.Play ();
		// Loop is set after Play; the clip still takes the new value because it is read while
		// playing.
		audioSource.loop = isLoop;
	}
}
