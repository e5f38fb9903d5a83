// Stand-in for the Unity player loop: the loaded scene's objects, frames of 1/60 s (Start, Update,
// Invoke, coroutines, LateUpdate, Destroy at the end of the frame), messages by method name,
// Instantiate's copy of a hierarchy and scene loads through the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public string method;
			public float due;
			public float repeat;
		}

		internal class Routine
		{
			public IEnumerator body;
			public float due;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static object pendingLevel;
		public static bool quit;
		internal static bool building;
		public static TextWriter output = Console.Out;
		// The host builds the scene named or numbered and returns its name.
		public static Func<object, string> buildScene;

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Print(string line)
		{
			output.WriteLine(line);
		}

		static MethodInfo Find(Type type, string method)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
				if (m != null)
					return m;
			}
			return null;
		}

		// Calls a method by name as Unity does; an exception is printed and the frame goes on.
		internal static void Call(Component c, string method, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Find(c.GetType(), method);
			if (m == null)
				return;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { hasArg ? arg : null };
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Print("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + method);
			}
		}

		internal static void Send(GameObject go, string method, object arg, bool hasArg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Call(c, method, arg, hasArg);
		}

		// Awake (once) and OnEnable for the parts of a hierarchy that has become active.
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour)
					WakeOne((Behaviour)c);
			foreach (Transform child in go.transform)
				Wake(child.gameObject);
		}

		internal static void WakeOne(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed)
				Call(b, "OnEnable");
		}

		public static void EndBuild()
		{
			building = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					Wake(go);
		}

		internal static void Resume(MonoBehaviour owner, Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					owner.routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				Print("[exception] " + e.GetType().Name + ": " + e.Message + " in " + owner.GetType().Name);
				owner.routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// null and short waits resume on the next frame
			r.due = Time.time + Math.Max(wait != null ? wait.seconds : 0, 1.5f * Time.deltaTime);
		}

		public static void Step()
		{
			Behaviour[] live = behaviours.ToArray();
			foreach (Behaviour b in live)
				if (b.Live && b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in live)
				if (b.Live && b.started)
					Call(b, "Update");
			// Time.time moves on between Update and LateUpdate, so timers, coroutines and
			// LateUpdate see the next frame's time, where Unity keeps one time for the whole
			// frame.
			Time.time += Time.deltaTime;
			foreach (Behaviour b in live)
			{
				MonoBehaviour m = b as MonoBehaviour;
				if (m == null || m.destroyed)
					continue;
				foreach (Timer t in m.timers.ToArray())
					if (t.due <= Time.time + 1e-4f)
					{
						if (t.repeat < 0)
							m.timers.Remove(t);
						else
							t.due += t.repeat;
						Call(m, t.method);
					}
				// Routines of an inactive object wait here and go on once it is active again,
				// where Unity stops them when the object is deactivated.
				if (m.gameObject.activeInHierarchy)
					foreach (Routine r in m.routines.ToArray())
						if (r.due <= Time.time + 1e-4f)
							Resume(m, r);
			}
			foreach (Behaviour b in live)
				if (b.Live && b.started)
					Call(b, "LateUpdate");
			foreach (Object o in destroyQueue.ToArray())
				Remove(o);
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				object level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void LoadScene(object level)
		{
			pendingLevel = null;
			destroyQueue.Clear();
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			building = true;
			Print("[scene] " + buildScene(level));
			EndBuild();
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent to what is removed, unlike Unity.
		/// </summary>
		static void Remove(Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as Behaviour);
				return;
			}
			foreach (Transform child in go.transform)
				Remove(child.gameObject);
			go.transform.Attach(null);
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				behaviours.Remove(c as Behaviour);
			}
			objects.Remove(go);
		}

		// Keeps a hierarchy out of the scene: never found, never updated, only copied.
		public static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform t in go.GetComponentsInHierarchy<Transform>())
			{
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components)
					behaviours.Remove(c as Behaviour);
			}
		}

		public static List<T> GetComponentsInHierarchy<T>(this GameObject go) where T : Component
		{
			List<T> list = go.components.OfType<T>().ToList();
			foreach (Transform child in go.transform.children)
				list.AddRange(child.gameObject.GetComponentsInHierarchy<T>());
			return list;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyObject(source, map);
			building = wasBuilding;
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			// The clone is always active, where Unity's clone keeps the original's active state.
			copy.activeSelf = true;
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.localRotation = rotation.Value;
			Wake(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component n = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
				if (c is Behaviour)
					((Behaviour)n).enabled = ((Behaviour)c).enabled;
				map[c] = n;
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Transform child in source.transform.children)
				CopyObject(child.gameObject, map).transform.Attach(copy.transform);
			return copy;
		}

		// Copies the fields below Unity's base classes; references into the original hierarchy are
		// pointed at the copy's counterparts.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Every declared field, private ones too, is copied, where Unity's Instantiate copies
			// only serialized fields.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null)
				return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			// Tweens' callback lists and parameter tables are the copy's own.
			if (value is Dictionary<string, object>)
				return new Dictionary<string, object>((Dictionary<string, object>)value);
			return value;
		}
	}
}
