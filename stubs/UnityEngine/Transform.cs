// Stands in for the Unity engine's Transform. Positions compose by translation only (enough for this
// game); children named by a look-up that the scene lacks are created on that look-up.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 local;
		internal Vector3 scale = new Vector3(1f, 1f, 1f);
		internal Vector3 euler;

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
			set { euler = value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(parentTransform == null ? euler : parentTransform.rotation.eulerAngles + euler); }
			set { euler = parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.rotation.eulerAngles; }
		}

		private static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		public void Rotate(Vector3 eulers)
		{
			euler += eulers;
		}

		public void Rotate(float x, float y, float z)
		{
			euler += new Vector3(x, y, z);
		}

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set { EngineHost.SetParent(this, value); }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// "A/B" walks down; a missing child is created (active, at the parent's origin).
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = null;
				foreach (Transform child in t.children)
				{
					if (child.gameObject.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					GameObject go = new GameObject(part, false);
					EngineHost.Attach(go.transform, t);
					next = go.transform;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}
	}
}
