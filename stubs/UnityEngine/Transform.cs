// Stand-in for UnityEngine.Transform: local position, scale and rotation in a hierarchy. The world
// position applies the parents' positions and scales; the parents' rotation is left out.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			// Only position and scale are carried over here; localRotation is left as it was,
			// whereas Unity also keeps the world rotation by changing localRotation.
			set
			{
				// Unity keeps the world position and scale when the parent changes.
				Vector3 world = position;
				Vector3 scale = lossyScale;
				Attach(value);
				position = world;
				Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3(Div(scale.x, p.x), Div(scale.y, p.y), Div(scale.z, p.z));
			}
		}

		public void SetParent(Transform value, bool worldPositionStays)
		{
			if (worldPositionStays)
				parent = value;
			else
				Attach(value);
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		static float Div(float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 d = value - parent.position;
				Vector3 s = parent.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t == null)
					return null;
			}
			return t;
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// True when the name, or the path "a/b" that ends at this object, is the given one.
		public bool Matches(string path)
		{
			int slash = path.LastIndexOf('/');
			if (slash < 0)
				return name == path;
			return name == path.Substring(slash + 1) && parent != null && parent.Matches(path.Substring(0, slash));
		}

		public override string Describe()
		{
			return "pos " + position + " local " + localPosition + " scale " + localScale + " rot " + localRotation.eulerAngles;
		}
	}
}
