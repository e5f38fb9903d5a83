/*
 * Runs the engine frame by frame and turns each text command into input for the frames that
 * follow. The constructor resets the static engine and input state, hands Scenes.Build to the
 * engine and loads scene 0. Do splits a line into words and turns argument, index and format
 * errors into printed text. Command first joins words that together name an existing object, then
 * dispatches on the first word. A touch or key is set, held for its frames and cleared, while a
 * tilt's acceleration stays until the next tilt. Find and Exists resolve names through
 * Transform.Matches, and Show prints a hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Unity's part: runs the frames and turns a player's command into the input of the next frames.
public class Game
{
	static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

	public Game()
	{
		// Engine and Input are static, so whatever an earlier game left set is cleared before the
		// first scene loads.
		Engine.quit = false;
		Input.touch = null;
		Input.key = KeyCode.None;
		Input.acceleration = Vector3.zero;
		Engine.buildScene = Scenes.Build;
		Engine.LoadScene(0);
		Engine.Step();
	}

	void Frames(int count)
	{
		// Stops early once Engine.quit is set, so a long wait after the game quits returns at
		// once.
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Step();
	}

	public void Do(string line)
	{
		// RemoveEmptyEntries means repeated spaces give no empty words, and a blank line does
		// nothing.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Find's ArgumentException carries its own text and is printed as is. A missing word gives
		// IndexOutOfRangeException and an unparsable number gives FormatException; both print "bad
		// command".
		try
		{
			Command(w);
		}
		catch (ArgumentException e)
		{
			Engine.Print(e.Message);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Engine.Print("bad command: " + line);
		}
	}

	void Command(string[] w)
	{
		// A name may hold spaces ("Main Camera"): it is the longest run of words that names an object.
		if (w.Length > 1 && w[0] != "wait" && w[0] != "swipe" && w[0] != "tilt" && w[0] != "load")
			for (int n = w.Length - 1; n > 1; n--)
				if (Exists(string.Join(" ", w, 1, n)))
				{
					// With "drag Main Camera 3 4", n tries "Main Camera 3 4" and then "Main Camera
					// 3", neither of which exists, and then "Main Camera", which does. That gives
					// w = ["drag", "Main Camera", "3", "4"]. Because n stops above 1, a one-word
					// name is left as it is.
					w = new[] { w[0], string.Join(" ", w, 1, n) }.Concat(w.Skip(n + 1)).ToArray();
					break;
				}
		switch (w[0])
		{
			case "wait":
				// Seconds become frames at 60 a frame-second, rounded: "wait 0.5" steps 30 frames.
				Frames((int)Math.Round(float.Parse(w[1], Culture) * 60));
				break;
			case "tap":
				Tap(Find(w[1]), w[1]);
				break;
			case "swipe":
				Input.touch = new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2, Screen.height / 2), deltaPosition = new Vector2(float.Parse(w[1], Culture), 0) };
				Frames(1);
				Input.touch = null;
				break;
			case "drag":
				GameObject item = Find(w[1]);
				// The delta goes out as OnDrag, and one frame later OnDragEnd carries the object
				// named by the fourth word, or null without one.
				item.SendMessage("OnDrag", new Vector2(float.Parse(w[2], Culture), float.Parse(w[3], Culture)));
				Frames(1);
				item.SendMessage("OnDragEnd", w.Length > 4 ? Find(w[4]) : null);
				Frames(1);
				break;
			case "back":
				// The first showing web view takes the back key. Only when none shows is Escape
				// held for one frame.
				UniWebView web = Engine.objects.Select(o => o.GetComponent<UniWebView>()).FirstOrDefault(v => v != null && v.showing);
				if (web != null)
					web.BackPressed();
				else
					Input.key = KeyCode.Escape;
				Frames(1);
				Input.key = KeyCode.None;
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(w[1], Culture), float.Parse(w[2], Culture), 0);
				Frames(1);
				break;
			case "show":
				Show(Find(w[1]), "");
				break;
			case "load":
				int index;
				// Takes either a build index or a scene name: "load 3" and "load choice" both give
				// index 3, and an unknown name gives -1 and "no scene".
				bool number = int.TryParse(w[1], out index);
				if (!number)
					index = Array.IndexOf(Scenes.Names, w[1]);
				if (index < 0 || index >= Scenes.Names.Length)
				{
					Engine.Print("no scene " + w[1]);
					break;
				}
				if (number)
					Application.LoadLevel(index);
				else
					Application.LoadLevel(w[1]);
				Frames(1);
				break;
			case "message":
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : "");
				Frames(1);
				break;
			default:
				Engine.Print("unknown command: " + w[0]);
				break;
		}
	}

	// A touch that begins and ends at the object's screen point; a finger reaches only what is on the
	// screen, and NGUI sends nothing to a hidden widget.
	void Tap(GameObject go, string name)
	{
		Camera camera = Camera.main;
		Vector3 point = camera != null ? camera.WorldToScreenPoint(go.transform.position) : Vector3.zero;
		UIWidget widget = go.GetComponent<UIWidget>();
		// A widget is judged only by its enabled flag. Any other object must have its screen point
		// within 0..width and 0..height, edges included. Without a main camera the point is (0,0),
		// which passes.
		if (widget != null ? !widget.enabled : point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height)
		{
			Engine.Print(name + (widget != null ? " is hidden" : " is off the screen"));
			return;
		}
		Input.touch = new Touch { phase = TouchPhase.Began, position = point };
		// The touch is set whether or not the object is active, but the messages go only to an
		// active one.
		if (go.activeInHierarchy)
			go.SendMessage("OnMouseDown");
		Frames(1);
		Input.touch = new Touch { phase = TouchPhase.Ended, position = point };
		if (go.activeInHierarchy)
			go.SendMessage("OnClick");
		Frames(1);
		Input.touch = null;
	}

	// NAME, a path a/b, or NAME#N for the N-th of several objects of that name.
	public static GameObject Find(string path)
	{
		int n = 1;
		int hash = path.IndexOf('#');
		if (hash >= 0)
		{
			// "Ship#3" gives n = 3 and path "Ship". With only two matches, Count 2 < 3 throws "no
			// object Ship#3".
			n = int.Parse(path.Substring(hash + 1));
			path = path.Substring(0, hash);
		}
		List<GameObject> found = Engine.objects.FindAll(o => o.transform.Matches(path));
		if (found.Count < n)
			throw new ArgumentException("no object " + path + (hash >= 0 ? "#" + n : ""));
		return found[n - 1];
	}

	static bool Exists(string path)
	{
		// Ignores any "#N", so a name counts as existing when its bare part matches, whatever N
		// is.
		return Engine.objects.Exists(o => o.transform.Matches(path.Split('#')[0]));
	}

	// What a player would see of the object and its children: one line each.
	static void Show(GameObject go, string indent)
	{
		List<string> parts = new List<string> { indent + go.name + (go.activeInHierarchy ? "" : " (inactive)") };
		foreach (Component c in go.GetComponents<Component>())
		{
			string state = c.Describe();
			// Components with no Describe of their own fall back to their public primitive and
			// string fields, written as name=value.
			if (state == null)
				state = string.Join(" ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)).Select(f => f.Name + "=" + Convert.ToString(f.GetValue(c), Culture)));
			parts.Add(c.GetType().Name + (state.Length > 0 ? " [" + state + "]" : ""));
		}
		Engine.Print(string.Join(" | ", parts));
		foreach (Transform child in go.transform)
			Show(child.gameObject, indent + "  ");
	}
}
