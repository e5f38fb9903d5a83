// Replacement for the iTween plug-in: each call adds a tween to the object that moves, scales, turns,
// shakes or fades it over the frames with its delay, easing and loop, then sends oncomplete.
// iTweenPath keeps a named list of nodes in the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutQuart, easeOutExpo }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Dictionary<string, object> args;
	bool local;
	float delay, time, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop;
	bool running, forward = true;
	Vector3[] points;
	Vector3 shakeFrom;
	float fadeFrom, fadeTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "moveby", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	static void Launch(GameObject target, string kind, Hashtable table)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Dictionary<string, object>();
		foreach (DictionaryEntry e in table)
			tween.args[(string)e.Key] = e.Value;
		tween.local = tween.Get("islocal", false);
		tween.delay = tween.Get("delay", 0f);
		tween.time = tween.Get("time", 1f);
		object ease = tween.Get<object>("easetype", null);
		if (ease != null)
			tween.ease = ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString());
		tween.loop = tween.Get("looptype", LoopType.none);
	}

	T Get<T>(string key, T fallback)
	{
		object v;
		if (!args.TryGetValue(key, out v))
			return fallback;
		if (typeof(T) == typeof(float))
			return (T)(object)Convert.ToSingle(v);
		return (T)v;
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set
		{
			if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	// Reads the start of the tween once its delay is over; a tween of the same kind that was playing stops.
	void Begin()
	{
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween>())
			if (other != this && other.running && Family(other.kind) == Family(kind))
				Destroy(other);
		Vector3 start = Position;
		Vector3 amount = new Vector3(Get("x", 0f), Get("y", 0f), Get("z", 0f));
		switch (kind)
		{
			case "move":
				// The path is walked here in straight segments from the current position through
				// each node (see Along), whereas iTween passes a curved spline through the nodes.
				if (args.ContainsKey("path"))
					points = new[] { start }.Concat((Vector3[])args["path"]).ToArray();
				else
				{
					Vector3 end = Get("position", start);
					if (args.ContainsKey("x")) end.x = amount.x;
					if (args.ContainsKey("y")) end.y = amount.y;
					if (args.ContainsKey("z")) end.z = amount.z;
					points = new[] { start, end };
				}
				break;
			case "moveby":
				points = new[] { start, start + amount };
				break;
			case "scale":
				points = new[] { transform.localScale, Get("scale", transform.localScale) };
				break;
			case "rotate":
				Vector3 euler = transform.localRotation.eulerAngles;
				points = new[] { euler, euler + amount * 360 };
				break;
			case "shake":
				shakeFrom = Position;
				break;
			case "fade":
				// Only a SpriteRenderer on this object fades, and with none nothing changes,
				// whereas iTween's FadeTo works on the renderer's material and by default on the
				// children too.
				SpriteRenderer sprite = GetComponent<SpriteRenderer>();
				fadeFrom = sprite != null ? sprite.color.a : 1;
				fadeTo = Get("amount", Get("alpha", 0f));
				break;
		}
		if (args.ContainsKey("speed") && points != null)
		{
			float length = 0;
			for (int i = 1; i < points.Length; i++)
				length += Vector3.Distance(points[i - 1], points[i]);
			time = length / Get("speed", 1f);
		}
	}

	static string Family(string kind)
	{
		return kind == "moveby" ? "move" : kind;
	}

	void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!running)
			Begin();
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Apply(Ease(forward ? t : 1 - t));
		if (t < 1)
			return;
		if (loop == LoopType.none)
		{
			if (kind == "shake")
				Position = shakeFrom;
			Destroy(this);
			Complete();
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong)
			forward = !forward;
	}

	void Apply(float t)
	{
		switch (kind)
		{
			case "scale":
				transform.localScale = Vector3.Lerp(points[0], points[1], t);
				break;
			case "rotate":
				transform.localRotation = Quaternion.Euler(Vector3.Lerp(points[0], points[1], t));
				break;
			case "shake":
				// Only the x amount shakes, along x alone, shrinking to nothing as t reaches 1;
				// iTween's ShakePosition also shakes y and z by their own amounts.
				float range = Get("x", 0f) * (1 - t);
				Position = shakeFrom + new Vector3(UnityEngine.Random.Range(-range, range), 0, 0);
				break;
			case "fade":
				SpriteRenderer sprite = GetComponent<SpriteRenderer>();
				if (sprite != null)
					sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, fadeFrom + (fadeTo - fadeFrom) * t);
				break;
			default:
				Position = Along(t);
				break;
		}
	}

	// The point at share t of the polyline's length.
	Vector3 Along(float t)
	{
		float total = 0;
		for (int i = 1; i < points.Length; i++)
			total += Vector3.Distance(points[i - 1], points[i]);
		float left = t * total;
		for (int i = 1; i < points.Length; i++)
		{
			float d = Vector3.Distance(points[i - 1], points[i]);
			if (left <= d && d > 0)
				return Vector3.Lerp(points[i - 1], points[i], left / d);
			left -= d;
		}
		return Vector3.Lerp(points[points.Length - 2], points[points.Length - 1], 1 + (total > 0 ? left / total : 0));
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.linear:
				return t;
			case EaseType.easeOutBack:
				float s = 1.70158f;
				t -= 1;
				return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeInOutQuart:
				return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(t - 1, 4);
			default:
				return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}

	void Complete()
	{
		string method = Get<string>("oncomplete", null);
		if (method == null)
			return;
		GameObject target = Get("oncompletetarget", gameObject);
		if (args.ContainsKey("oncompleteparams"))
			target.SendMessage(method, args["oncompleteparams"]);
		else
			target.SendMessage(method);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject go in Engine.objects)
		{
			iTweenPath path = go.GetComponent<iTweenPath>();
			if (path != null && path.pathName == requestedName)
				return path.nodes.ToArray();
		}
		return null;
	}
}
