using UnityEngine;

// An animation clip's event, as the clip in the editor sends it: once the Animator's parameter turns
// on (true or not zero), the clip's length later the message goes to the object. With no parameter,
// the clip plays once when the scene starts. A clip with a step carries the object, over its length, to
// where it stood at the start plus the step times the parameter's value.
public class ClipEvent : MonoBehaviour
{
	public string parameter;
	public string message;
	public float seconds;
	public Vector3 step;
	float left = -1;
	bool wasOn;
	Vector3 start, from, to;

	void Start()
	{
		start = from = to = transform.localPosition;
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
			{
				left = seconds;
				from = transform.localPosition;
				to = start + step * animator.GetInteger(parameter);
			}
			wasOn = on;
		}
		if (left < 0)
			return;
		left -= Time.deltaTime;
		if (step != Vector3.zero)
			transform.localPosition = left < 0 ? to : Vector3.Lerp(to, from, left / seconds);
		if (left < 0)
			gameObject.SendMessage(message);
	}

	public static ClipEvent Add(GameObject go, string parameter, string message, float seconds)
	{
		ClipEvent clip = go.AddComponent<ClipEvent>();
		clip.parameter = parameter;
		clip.message = message;
		clip.seconds = seconds;
		return clip;
	}
}
