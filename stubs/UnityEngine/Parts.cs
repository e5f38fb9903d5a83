// Stand-in for UnityEngine's parts: the orthographic Camera, AudioSource and AudioClip (printing what
// plays), Animator (parameters, the state last played and its length), SpriteRenderer, Sprite,
// Texture2D, Rigidbody2D, BoxCollider2D and Physics2D.Raycast on the colliders' boxes. Nothing is drawn
// or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		float? fixedAspect;

		public float aspect
		{
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		public static Camera main
		{
			get
			{
				foreach (Behaviour b in Engine.behaviours)
					if (b is Camera && b.Live && b.tag == "MainCamera")
						return (Camera)b;
				return null;
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		/// <summary>
		/// Ignores the camera's rect and rotation, where Unity maps through its viewport and
		/// rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) / UnitsPerPixel, Screen.height / 2f + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
		}

		public override string Describe()
		{
			return "size " + orthographicSize + " rect " + rect + " aspect " + aspect;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Stays true until Stop, as no clip time passes, where Unity's isPlaying turns false when
		/// a clip that does not loop ends.
		/// </summary>
		public bool isPlaying;
		public bool playOnAwake;
		float delay = -1;

		void Awake()
		{
			if (playOnAwake)
				Play();
		}

		public void Play()
		{
			delay = -1;
			isPlaying = true;
			Engine.Print("[audio] " + name + " " + (clip != null ? clip.name : "-"));
		}

		public void PlayDelayed(float seconds)
		{
			delay = seconds;
		}

		public void Stop()
		{
			delay = -1;
			isPlaying = false;
		}

		void Update()
		{
			if (delay < 0)
				return;
			delay -= Time.deltaTime;
			if (delay <= 0)
				Play();
		}

		public override string Describe()
		{
			return (clip != null ? clip.name : "-") + (isPlaying ? " playing" : " stopped") + (loop ? " loop" : "");
		}
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;
		public Dictionary<string, float> lengths = new Dictionary<string, float>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		public bool GetBool(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is bool && (bool)v;
		}

		public int GetInteger(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0;
		}

		public void Play(string stateName)
		{
			state = stateName;
		}

		// The length of the state last played, as the scene's clip sets it.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// layerIndex is ignored, and a state with no set length gives 0.
			float length;
			lengths.TryGetValue(state ?? "", out length);
			return new AnimatorStateInfo { length = length };
		}

		public override string Describe()
		{
			return string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)) + (state != null ? " state " + state : "");
		}
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;
	}

	public class Sprite : Object
	{
		/// <summary>
		/// rect and pivot are ignored; the sprite only takes the texture's name.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public Color color = Color.white;

		public override string Describe()
		{
			return "sprite " + (sprite != null ? sprite.name : "-") + " order " + sortingOrder + " alpha " + color.a.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class Rigidbody2D : Behaviour
	{
		public bool isKinematic;
		public Vector2 velocity;

		public void AddForce(Vector2 force)
		{
			if (!isKinematic)
				velocity = velocity + force * Time.deltaTime;
		}

		/// <summary>
		/// Moves by velocity in Update with no gravity or collisions, where Unity's physics adds
		/// gravity and moves bodies in its fixed step.
		/// </summary>
		void Update()
		{
			if (!isKinematic)
				transform.position = transform.position + (Vector3)velocity * Time.deltaTime;
		}

		public override string Describe()
		{
			return (isKinematic ? "kinematic" : "dynamic") + " velocity " + velocity;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		internal bool Holds(Vector2 p)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, s);
			return System.Math.Abs(p.x - c.x) <= System.Math.Abs(size.x * s.x) / 2 && System.Math.Abs(p.y - c.y) <= System.Math.Abs(size.y * s.y) / 2;
		}

		public override string Describe()
		{
			return enabled ? "on" : "off";
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// With a zero direction the ray only tests its origin: the first enabled box that holds it is hit.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (Behaviour b in Engine.behaviours)
				if (b is BoxCollider2D && b.Live && ((BoxCollider2D)b).Holds(origin))
					return new RaycastHit2D { collider = (Collider2D)b };
			return new RaycastHit2D();
		}
	}
}
