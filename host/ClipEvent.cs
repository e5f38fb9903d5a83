using UnityEngine;

// An animation clip's event, as the clip in the editor sends it: once the Animator's parameter turns
// on (true or not zero), the clip's length later the message goes to the object. With no parameter,
// the clip plays once when the scene starts.
public class ClipEvent : MonoBehaviour
{
	public string parameter;
	public string message;
	public float seconds;
	float left = -1;
	bool wasOn;

	void Start()
	{
		if (parameter == null)
			left = seconds;
	}

	void Update()
	{
		if (parameter != null)
		{
			Animator animator = GetComponent<Animator>();
			bool on = animator.GetBool(parameter) || animator.GetInteger(parameter) != 0;
			if (on && !wasOn)
				left = seconds;
			wasOn = on;
		}
		if (left < 0)
			return;
		left -= Time.deltaTime;
		if (left < 0)
			gameObject.SendMessage(message);
	}

	public static void Add(GameObject go, string parameter, string message, float seconds)
	{
		ClipEvent clip = go.AddComponent<ClipEvent>();
		clip.parameter = parameter;
		clip.message = message;
		clip.seconds = seconds;
	}
}
