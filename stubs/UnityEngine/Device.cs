// Stand-in for the device side of UnityEngine: Input (set by the host for one frame), Screen, Time,
// PlayerPrefs (kept in a file), Resources, Random, Debug, Gizmos, Application, Handheld's movies and
// the Android bridge. What a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { Android }

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		// Set by the host for the frame it runs next.
		public static Touch? touch;
		public static KeyCode key;
		public static Vector3 acceleration;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

		/// <summary>
		/// The index is ignored and at most one touch exists, where Unity reads the touch at that
		/// index.
		/// </summary>
		public static Touch GetTouch(int index)
		{
			return touch.Value;
		}

		/// <summary>
		/// True for as long as the host leaves key at this code, not only on the frame the key went
		/// down as in Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode code)
		{
			return key == code;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool fullScreen = true;
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Always one sixtieth of a second, where Unity measures each frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] kv = line.Split('=');
							values[kv[0]] = int.Parse(kv[1], CultureInfo.InvariantCulture);
						}
				}
				return values;
			}
		}

		// Forgets what was read, so the file is read again (the host names a new file).
		public static void Reload()
		{
			values = null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// The file is rewritten on every set, where Unity writes prefs to disk only on Save or
			// on quit.
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
			Engine.Print("[prefs] " + key + "=" + value);
		}
	}

	public static class Resources
	{
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (prefabs.TryGetValue(path, out o))
				return o;
			string file = Path.Combine(folder, path);
			if (File.Exists(file + ".png"))
				return LoadTexture(file + ".png");
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = Path.GetFileName(path) };
			return null;
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}

		public static Object[] LoadAll(string path, Type type)
		{
			string dir = Path.Combine(folder, path);
			if (!Directory.Exists(dir))
				return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => f).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), type)).Where(o => o != null).ToArray();
		}

		// A PNG's width and height stand big-endian at bytes 16 and 20.
		static Texture2D LoadTexture(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			return new Texture2D { name = Path.GetFileNameWithoutExtension(file), width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] };
		}
	}

	public static class Random
	{
		public static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// max is never returned, as NextDouble stays below 1, where Unity's float Range
			// includes it.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture));
		}
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name, bool allowScaling)
		{
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("[quit]");
		}
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Engine.Print("[movie] " + path);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Print("[android] " + methodName);
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
		{
			return new T();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
