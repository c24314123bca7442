// Stands in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// SerializeField. Look-ups create what the scene lacks (see DESIGN.md); the lifecycle runs in EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate(Object original)
		{
			return EngineHost.Clone(original);
		}

		public static void Destroy(Object obj)
		{
			EngineHost.QueueDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			EngineHost.QueueDestroy(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool prefabRoot;
		private Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool root)
		{
			this.name = name;
			ownTransform = (Transform)EngineHost.CreateComponent(this, typeof(Transform));
			if (root)
			{
				EngineHost.AddRoot(this);
			}
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public bool activeSelf
		{
			get { return activeFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = ownTransform; t != null; t = t.parentTransform)
				{
					if (!t.gameObject.activeFlag)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			EngineHost.SetActive(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = EngineHost.CreateComponent(this, type);
			EngineHost.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// A component the scene lacks is added on the look-up (abstract types give null).
		public Component GetComponent(Type type)
		{
			if (type == typeof(Transform))
			{
				return ownTransform;
			}
			// Unity's GetComponent returns null for a component the object does not have, rather
			// than adding one.
			Component found = Existing(type);
			if (found == null && !type.IsAbstract)
			{
				found = AddComponent(type);
			}
			if (found != null)
			{
				EngineHost.WakeIfAsleep(found);
			}
			return found;
		}

		internal Component Existing(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			foreach (T c in found)
			{
				EngineHost.WakeIfAsleep(c);
			}
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> found, bool includeInactive) where T : Component
		{
			foreach (Component c in go.components)
			{
				if (!c.destroyed && c is T)
				{
					found.Add((T)c);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				if (includeInactive || child.gameObject.activeFlag)
				{
					Collect(child.gameObject, found, includeInactive);
				}
			}
		}

		// Finds a scene object by name (active ones first, then inactive), "A/B" by path; creates it when absent.
		public static GameObject Find(string name)
		{
			// Unity's GameObject.Find returns only active objects and gives null when nothing
			// matches.
			string[] parts = name.Trim('/').Split('/');
			GameObject go = EngineHost.FindByName(parts[0]);
			if (go == null)
			{
				go = new GameObject(parts[0]);
			}
			if (parts.Length > 1)
			{
				go = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1)).gameObject;
			}
			return go;
		}

		// Tagged objects are never created: the scene builder sets tags. Inactive objects count too.
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Unity's version throws for a tag that is not defined and gives null rather than an
			// inactive object.
			GameObject[] all = FindGameObjectsWithTag(tag);
			foreach (GameObject go in all)
			{
				if (go.activeInHierarchy)
				{
					return go;
				}
			}
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				if (go.tag == tag)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[ThreadStatic]
		internal static GameObject pendingOwner;
		private GameObject owner;
		internal bool awake;

		public Component()
		{
			owner = pendingOwner;
		}

		internal void SetOwner(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public Renderer renderer
		{
			get { return owner.GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return owner.GetComponent<Camera>(); }
		}

		public Collider collider
		{
			get { return (Collider)owner.Existing(typeof(Collider)); }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>(false);
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					EngineHost.EnabledChanged(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal bool enableSent;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
