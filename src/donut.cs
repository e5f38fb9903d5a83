/*
 * Bobs this object up and down between local y 658 and 698 while a looping flow sound plays.
 * in_direction picks the motion: 0 stops, 1 descends and 2 rises, one unit per frame. bAttracted
 * adds NGUI tweens that, over 3 seconds, shrink the object to zero, turn it 90 degrees about z and
 * slide it to x 3122 and 130 units lower. It then hides gobj_greenLight after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class donut : MonoBehaviour 
{
	public GameObject gobj_greenLight;
	
	public int in_direction;

	// Use this for initialization
	void Start () 
	{
		// Forced to 1 here, so the object always starts by descending whatever value the Inspector
		// holds.
		in_direction = 1;
		
		playDonutFlowAudio();
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(in_direction)
		{
			case 0:	
				break;
			
				
			case 1:	
		
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 1f, transform.localPosition.z );
			
				// Example: y 658.5 drops to 657.5, which is below 658, so it is clamped to 658 and
				// the direction flips to rising. Steps are per frame, so the speed follows the
				// frame rate.
				if(transform.localPosition.y < (666 - 8))
				{
					transform.localPosition = new Vector3(transform.localPosition.x, 666 - 8  ,transform.localPosition.z );
					in_direction = 2;
				}
			
				break;
			

			case 2:	
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 1f, transform.localPosition.z );
			
				if(transform.localPosition.y > (666 + 32))
				{
					transform.localPosition = new Vector3(transform.localPosition.x, 666 + 32 ,transform.localPosition.z );
					in_direction = 1;
				}
				break;		
		}
	}
	
	public void bAttracted()
	{
		gameObject.AddComponent<TweenScale>();
		gameObject.AddComponent<TweenRotation>();
		gameObject.AddComponent<TweenPosition>();
		
		TweenScale tweenscale = gameObject.GetComponent<TweenScale>();
		TweenRotation tweentrans = gameObject.GetComponent<TweenRotation>();
		TweenPosition tweentPos = gameObject.GetComponent<TweenPosition>();
		
		tweenscale.style = UITweener.Style.Once ; 
		tweenscale.duration = 3f;
		// Start values come from the current transform, so the tweens begin from the object's
		// present pose without a jump.
		tweenscale.from = transform.localScale;
		tweenscale.to = new Vector3(0f, 0f, 0f);
		
		tweentrans.style = UITweener.Style.Once ; 
		tweentrans.duration = 3.0f;
		tweentrans.from = transform.localRotation.eulerAngles;
		tweentrans.to = transform.localRotation.eulerAngles + new Vector3(0, 0, 90f);
		
		tweentPos.style = UITweener.Style.Once ; 
		tweentPos.duration = 3.0f;
		tweentPos.from = transform.localPosition;
		tweentPos.to = new Vector3(3122f, transform.localPosition.y - 130f, transform.localPosition.z);
			
		StartCoroutine(disappearTheGreenLight());
	}
	
	IEnumerator disappearTheGreenLight()
	{
		// The 3.5-second wait outlasts the 3-second tweens, so the light goes out after the shrink
		// has finished.
		yield return new WaitForSeconds(3.5f);
		gobj_greenLight.SetActive(false);
	}

	
	public void stopDonutFlowAudio()
	{
		transform.GetComponent<AudioSource>().Stop();
	}
	
	public void playDonutFlowAudio()
	{
		PlaySoundByName(gameObject.transform.GetComponent<AudioSource>(), "Q/sound/donutFlow", true);
	}
	
	
	/// <summary>
	/// 播放音檔
	/// </summary>
	/// <param name='audioSource'>
	/// Audio source.
	/// </param>
	/// <param name='clipName'>
	/// Clip name.
	/// </param>
    public void PlaySoundByName(AudioSource audioSource, string clipName, bool isLoop)
    {
        // The path is relative to a Resources folder. If the clip is not found, the method returns
        // and leaves the source unchanged.
        AudioClip audioClip = Resources.Load(clipName) as AudioClip;
        if (audioClip == null)
            return;

        audioSource.clip = audioClip;
        audioSource.Play();
        audioSource.loop = isLoop;
    }
}
