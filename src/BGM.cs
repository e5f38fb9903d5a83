/*
 * Plays looping background music from this object's AudioSource when it starts. playBG2 switches
 * to a one-shot ending clip, then chains two 2-second Invoke delays, first BackToMenu and then
 * BackToMenuPress, before mainScene loads. On Android, Escape loads mainScene at once.
 */
using UnityEngine;

public class BGM : MonoBehaviour 
{
	public GameObject liziObj;
	
	void Awake()
	{
		// Set in Awake so the frame-rate cap is already in place when this object's Start begins
		// playback.
		Application.targetFrameRate = 65;
	}
	
	void Start()
	{
		playBG();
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
        AudioClip audioClip = Resources.Load(clipName) as AudioClip;
	
        if (audioClip == null)
            return;

        audioSource.clip = audioClip;
        audioSource.Play();
        audioSource.loop = isLoop;
    }

	/// <summary>
	/// 關閉背景音樂
	/// </summary>
	public void stopBG()
	{
		transform.GetComponent<AudioSource>().Stop();
	}
	
	/// <summary>
	/// 播放背景音樂1
	/// </summary>
	public void playBG()
	{
		PlaySoundByName(gameObject.transform.GetComponent<AudioSource>(), "Q/sound/BG", true);
	}
	
	/// <summary>
	/// 播放結尾音樂
	/// </summary>
	public void playBG2()
	{
		PlaySoundByName(gameObject.transform.GetComponent<AudioSource>(), "Q/sound/BG2", false);
		Invoke("BackToMenu",2);
	}
	
	/// <summary>
	/// 進下一關
	/// </summary>
	void BackToMenu()
	{			
		// AddIndex becomes 4 only when the stage value equals the saved Stage4 value (1 if nothing
		// is saved) and is below 3; e.g. stage 1 with nothing saved passes both tests.
		if(DataBase.shareData().getStageValue() == PlayerPrefs.GetInt("Stage4",1) && DataBase.shareData().getStageValue() <3)
			PlayerPrefs.SetInt("AddIndex",4);
		
		liziObj.SetActive(true);
		
		GameObject.Find("EndSound").GetComponent<AudioSource>().Play();
		Invoke("BackToMenuPress",2);	
	}
	
	/// <summary>
	/// 菜單
	/// </summary>
	public void BackToMenuPress()
	{
		Application.LoadLevel("mainScene"); 
	}
	
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				BackToMenuPress();
			}
		}	
	}
}
