// Stands in for the Unity engine's player: scene registry and loading, the frame loop (Start, Update,
// coroutines, triggers, timed Destroy, OnDestroy), activation, Instantiate, touches and the back key.
// This class is the host's side of the stand-in and is not one of Unity's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Each Step moves the clock on by this fixed amount times Time.scale, so a Run of one
		/// second is 30 frames; in Unity, Time.deltaTime follows the real frame rate instead.
		/// </summary>
		public const float FrameSeconds = 1f / 30f;

		private static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<GameObject> prefabs = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<Collider> colliders = new List<Collider>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		private static bool building;
		private static bool releaseTarget;
		private static string prefsPath;
		internal static GameObject touchTarget;

		public static Action<string> OnLog;
		public static Action<string> OnUrl;
		public static Action<string> OnSceneLoaded;
		public static Action OnQuit;
		public static Action OnVibrate;
		public static Action<Exception> OnError;
		public static bool QuitRequested;

		public static string CurrentScene { get; private set; }

		public static string PrefsPath
		{
			get { return prefsPath; }
			set
			{
				prefsPath = value;
				PlayerPrefs.values = null;
			}
		}

		#region Host API
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			CurrentScene = null;
			PrefsPath = null;
			QuitRequested = false;
			OnLog = OnUrl = OnSceneLoaded = null;
			OnQuit = OnVibrate = null;
			OnError = null;
			Time.frameDelta = Time.elapsed = 0f;
			Time.scale = 1f;
			Time.frames = 0;
			Input.held = Input.down = Input.up = Input.back = false;
			Input.pointer = Vector3.zero;
			releaseTarget = false;
			// The screen is a fixed 480 by 800 until SetScreenSize changes it, whereas Unity
			// reports the device's real screen size.
			Screen.w = 480;
			Screen.h = 800;
			Screen.orientation = ScreenOrientation.Unknown;
			// Only layers 0 and 2 are named here; Unity also names layer 1 TransparentFX, layer 4
			// Water and layer 5 UI by default.
			LayerMask.names = new string[32];
			LayerMask.names[0] = "Default";
			LayerMask.names[2] = "Ignore Raycast";
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// Drops the current scene, builds the new one, then wakes every component of active objects.
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				throw new ArgumentException("No scene registered as " + name);
			}
			Unload();
			CurrentScene = name;
			Report(OnSceneLoaded, name);
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (go.activeInHierarchy)
					{
						WakeIfAsleep(c);
					}
				}
			}
		}

		// Takes the object (with its children) out of the scene: no look-up finds it, no lifecycle runs.
		public static GameObject MakePrefab(GameObject go)
		{
			Detach(go.transform);
			go.prefabRoot = true;
			prefabs.Add(go);
			return go;
		}

		public static void SetLayerName(int layer, string name)
		{
			LayerMask.names[layer] = name;
		}

		public static void SetScreenSize(int width, int height)
		{
			Screen.w = width;
			Screen.h = height;
		}

		public static void PointerDown(GameObject target, Vector3 screenPosition)
		{
			touchTarget = target;
			releaseTarget = false;
			Input.pointer = screenPosition;
			Input.held = true;
			Input.down = true;
		}

		public static void PointerMove(Vector3 screenPosition)
		{
			Input.pointer = screenPosition;
		}

		public static void PointerUp()
		{
			Input.held = false;
			Input.up = true;
			releaseTarget = true;
		}

		public static void PressBack()
		{
			Input.back = true;
		}

		public static Vector3 ScreenPointOf(GameObject go)
		{
			Vector3 p = go.transform.position;
			Camera cam = Camera.main;
			if (cam != null)
			{
				p -= cam.transform.position;
			}
			return new Vector3(p.x, p.y, 0f);
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Step();
			}
		}

		public static void Step()
		{
			Time.frames++;
			Time.frameDelta = FrameSeconds * Time.scale;
			Time.elapsed += Time.frameDelta;
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Runs(mb))
				{
					Send(mb, "Update", null);
				}
			}
			RunCoroutines();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Runs(mb))
				{
					Send(mb, "LateUpdate", null);
				}
			}
			RunTriggers();
			RunDestroys();
			Input.down = Input.up = Input.back = false;
			if (releaseTarget)
			{
				touchTarget = null;
				releaseTarget = false;
			}
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				try
				{
					LoadScene(level);
				}
				catch (ArgumentException e)
				{
					ReportError(e);
				}
			}
		}

		public static List<GameObject> Roots()
		{
			return new List<GameObject>(roots);
		}

		// The object's component of that type, or null; creates and wakes nothing.
		public static T Peek<T>(GameObject go) where T : Component
		{
			return (T)go.Existing(typeof(T));
		}

		// "A" or "A/B/C" without creating anything; active objects are preferred. Null when absent.
		public static GameObject FindObject(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			GameObject go = FindByName(parts[0]);
			for (int i = 1; i < parts.Length && go != null; i++)
			{
				GameObject next = null;
				foreach (Transform child in go.transform.children)
				{
					if (child.gameObject.name == parts[i] && (next == null || (!next.activeSelf && child.gameObject.activeSelf)))
					{
						next = child.gameObject;
					}
				}
				go = next;
			}
			return go;
		}
		#endregion

		#region Objects and lifecycle
		internal static void Report(Action<string> hook, string text)
		{
			if (hook != null)
			{
				hook(text);
			}
		}

		// Script exceptions are caught per call as Unity does; without a handler they are thrown.
		internal static void ReportError(Exception e)
		{
			if (OnError == null)
			{
				ExceptionDispatchInfo.Capture(e).Throw();
			}
			OnError(e);
		}

		internal static void AddRoot(GameObject go)
		{
			roots.Add(go);
		}

		internal static bool InScene(GameObject go)
		{
			return !go.destroyed && !go.transform.root.gameObject.prefabRoot;
		}

		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots)
			{
				AddTree(root, all);
			}
			return all;
		}

		private static void AddTree(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.children)
			{
				AddTree(child.gameObject, all);
			}
		}

		internal static GameObject FindByName(string name)
		{
			GameObject inactive = null;
			foreach (GameObject root in roots)
			{
				GameObject found = FindIn(root, name, ref inactive);
				if (found != null)
				{
					return found;
				}
			}
			return inactive;
		}

		// The first active object of that name under go; remembers the first inactive one.
		private static GameObject FindIn(GameObject go, string name, ref GameObject inactive)
		{
			if (go.name == name)
			{
				if (go.activeInHierarchy)
				{
					return go;
				}
				if (inactive == null)
				{
					inactive = go;
				}
			}
			foreach (Transform child in go.transform.children)
			{
				GameObject found = FindIn(child.gameObject, name, ref inactive);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		internal static Component CreateComponent(GameObject go, Type type)
		{
			Component c;
			Component.pendingOwner = go;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			finally
			{
				Component.pendingOwner = null;
			}
			c.SetOwner(go);
			go.components.Add(c);
			if (c is MonoBehaviour)
			{
				behaviours.Add((MonoBehaviour)c);
			}
			else
			{
				c.awake = true;
			}
			if (c is Collider)
			{
				colliders.Add((Collider)c);
			}
			return c;
		}

		internal static void Added(Component c)
		{
			if (!building && InScene(c.gameObject) && c.gameObject.activeInHierarchy)
			{
				Wake(c);
			}
		}

		// A component of a scene object looked up before its Awake ran is woken first.
		internal static void WakeIfAsleep(Component c)
		{
			if (!building && !c.awake && !c.destroyed && InScene(c.gameObject))
			{
				Wake(c);
			}
		}

		private static void Wake(Component c)
		{
			if (c.awake)
			{
				return;
			}
			c.awake = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Send(mb, "Awake", null);
				if (!mb.destroyed && mb.enabled && !mb.enableSent && mb.gameObject.activeInHierarchy)
				{
					mb.enableSent = true;
					Send(mb, "OnEnable", null);
				}
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeFlag == value)
			{
				return;
			}
			bool was = go.activeInHierarchy;
			go.activeFlag = value;
			ActivationChanged(go, was);
		}

		private static void ActivationChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (building || was == now || !InScene(go))
			{
				return;
			}
			if (now)
			{
				Activate(go);
			}
			else
			{
				Deactivate(go);
			}
		}

		private static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy || go.destroyed)
				{
					return;
				}
				MonoBehaviour mb = c as MonoBehaviour;
				if (!c.awake)
				{
					Wake(c);
				}
				else if (mb != null && !mb.destroyed && mb.enabled && !mb.enableSent)
				{
					mb.enableSent = true;
					Send(mb, "OnEnable", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeFlag)
				{
					Activate(child.gameObject);
				}
			}
		}

		private static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					StopCoroutines(mb);
					if (mb.enableSent)
					{
						mb.enableSent = false;
						Send(mb, "OnDisable", null);
					}
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeFlag)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (building || mb == null || !mb.awake || mb.destroyed || !InScene(mb.gameObject) || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			if (mb.enabled && !mb.enableSent)
			{
				mb.enableSent = true;
				Send(mb, "OnEnable", null);
			}
			else if (!mb.enabled && mb.enableSent)
			{
				mb.enableSent = false;
				Send(mb, "OnDisable", null);
			}
		}

		internal static void SetParent(Transform t, Transform parent)
		{
			if ((object)parent == (object)t.parentTransform)
			{
				return;
			}
			Vector3 world = t.position;
			bool was = t.gameObject.activeInHierarchy;
			Detach(t);
			Attach(t, parent);
			t.position = world;
			ActivationChanged(t.gameObject, was);
		}

		private static void Detach(Transform t)
		{
			if (t.parentTransform != null)
			{
				t.parentTransform.children.Remove(t);
				t.parentTransform = null;
			}
			else
			{
				roots.Remove(t.gameObject);
				prefabs.Remove(t.gameObject);
			}
		}

		internal static void Attach(Transform t, Transform parent)
		{
			t.parentTransform = parent;
			if (parent == null)
			{
				roots.Add(t.gameObject);
			}
			else
			{
				parent.children.Add(t);
			}
		}

		private static void RunStarts()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (!mb.started && Runs(mb))
					{
						mb.started = true;
						again = true;
						Send(mb, "Start", null);
					}
				}
			}
		}

		private static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awake && mb.enabled && mb.gameObject.activeInHierarchy && InScene(mb.gameObject);
		}

		// Calls a message method (public or private, also declared in a base class) as Unity does.
		internal static void Send(MonoBehaviour mb, string message, object argument)
		{
			MethodInfo m = Method(mb.GetType(), message);
			if (m == null)
			{
				return;
			}
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { argument } : null);
				if (result is IEnumerator)
				{
					StartCoroutine(mb, (IEnumerator)result);
				}
			}
			catch (TargetInvocationException e)
			{
				ReportError(e.InnerException);
			}
		}

		private static MethodInfo Method(Type type, string message)
		{
			Dictionary<string, MethodInfo> known;
			if (!methods.TryGetValue(type, out known))
			{
				known = new Dictionary<string, MethodInfo>();
				methods[type] = known;
			}
			MethodInfo found;
			if (!known.TryGetValue(message, out found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == message && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}
				known[message] = found;
			}
			return found;
		}
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		private static void Advance(Coroutine c)
		{
			c.advancedFrame = Time.frames;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				ReportError(e);
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds)
			{
				c.resumeAt = Time.elapsed + ((WaitForSeconds)c.wait).seconds;
			}
			else if (c.wait is IEnumerator)
			{
				c.wait = StartCoroutine(c.owner, (IEnumerator)c.wait);
			}
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.advancedFrame == Time.frames)
				{
					continue;
				}
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
				else if (c.wait is WaitForSeconds && Time.elapsed + 0.0001f < c.resumeAt)
				{
					continue;
				}
				else if (c.wait is Coroutine && !((Coroutine)c.wait).done)
				{
					continue;
				}
				else
				{
					Advance(c);
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		private static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == (object)mb)
				{
					c.done = true;
				}
			}
		}
		#endregion

		#region Triggers
		// Spheres overlap when their centres (x, y) are at most the sum of the radii apart.
		private static void RunTriggers()
		{
			// Unlike Unity, only enabled SphereColliders take part in trigger checks. A pair
			// raises trigger messages without any Rigidbody. The z coordinate is ignored, so two
			// spheres at different depths still meet.
			List<SphereCollider> live = new List<SphereCollider>();
			foreach (Collider c in colliders)
			{
				SphereCollider s = c as SphereCollider;
				if (s != null && !s.destroyed && s.enabled && s.gameObject.activeInHierarchy && InScene(s.gameObject))
				{
					live.Add(s);
				}
			}
			HashSet<Collider> liveSet = new HashSet<Collider>(live);
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
			{
				if (!live[i].isTrigger)
				{
					continue;
				}
				SphereCollider a = live[i];
				Vector3 pa = a.transform.position;
				for (int j = 0; j < live.Count; j++)
				{
					SphereCollider b = live[j];
					if ((b.isTrigger && j <= i) || (object)a.gameObject == (object)b.gameObject)
					{
						continue;
					}
					Vector3 pb = b.transform.position;
					float dx = pa.x - pb.x;
					float dy = pa.y - pb.y;
					float r = a.radius + b.radius;
					if (dx * dx + dy * dy <= r * r)
					{
						Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
						now.Add(pair);
						if (!touching.Contains(pair))
						{
							entered.Add(pair);
						}
					}
				}
			}
			List<Tuple<Collider, Collider>> exited = new List<Tuple<Collider, Collider>>();
			foreach (Tuple<Collider, Collider> pair in touching)
			{
				if (!now.Contains(pair) && liveSet.Contains(pair.Item1) && liveSet.Contains(pair.Item2))
				{
					exited.Add(pair);
				}
			}
			touching = now;
			foreach (Tuple<Collider, Collider> pair in entered)
			{
				SendAll(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				SendAll(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			foreach (Tuple<Collider, Collider> pair in exited)
			{
				SendAll(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
				SendAll(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
			}
		}

		private static void SendAll(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Send((MonoBehaviour)c, message, argument);
				}
			}
		}
		#endregion

		#region Destroy and scene unload
		internal static void QueueDestroy(Object obj, float delay)
		{
			if (obj != null)
			{
				destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.elapsed + delay));
			}
		}

		private static void RunDestroys()
		{
			List<KeyValuePair<Object, float>> due = destroyQueue.FindAll(d => d.Value <= Time.elapsed + 0.0001f);
			destroyQueue.RemoveAll(d => d.Value <= Time.elapsed + 0.0001f);
			foreach (KeyValuePair<Object, float> d in due)
			{
				DestroyNow(d.Key);
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null)
			{
				if (go.activeInHierarchy && InScene(go))
				{
					Deactivate(go);
				}
				Detach(go.transform);
				MarkDestroyed(go);
			}
			else if (c != null && !(c is Transform))
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					StopCoroutines(mb);
					if (mb.enableSent)
					{
						mb.enableSent = false;
						Send(mb, "OnDisable", null);
					}
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (c == null)
			{
				obj.destroyed = true;
			}
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				// As in Unity, a script that woke hears OnDestroy when its object goes, also on a scene unload.
				if (c.awake && !c.destroyed && c is MonoBehaviour)
				{
					Send((MonoBehaviour)c, "OnDestroy", null);
				}
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		private static void Unload()
		{
			// On a scene unload, woken scripts hear only OnDestroy. Unity first sends OnDisable to
			// enabled scripts on active objects, so here OnDisable handlers do not run when the
			// scene changes.
			foreach (GameObject go in roots)
			{
				MarkDestroyed(go);
			}
			foreach (GameObject go in prefabs)
			{
				MarkDestroyed(go);
			}
			roots.Clear();
			prefabs.Clear();
			behaviours.Clear();
			colliders.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			touching.Clear();
			touchTarget = null;
			Application.pendingLevel = null;
		}
		#endregion

		#region Instantiate
		// Copies the object and its children with tag, layer, active state, transforms and components
		// (public and [SerializeField] fields; every field of the stand-ins' own components).
		// References into the original point into the copy. The copy is woken unless a scene is building.
		internal static Object Clone(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.local = source.transform.position;
			copy.transform.euler = source.transform.rotation.eulerAngles;
			roots.Add(copy);
			if (!building && copy.activeInHierarchy)
			{
				Activate(copy);
			}
			return map[original];
		}

		private static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			go.transform.local = source.transform.local;
			go.transform.scale = source.transform.scale;
			go.transform.euler = source.transform.euler;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				Attach(go.transform, parent.transform);
			}
			foreach (Component c in source.components)
			{
				if (!c.destroyed && !(c is Transform))
				{
					map[c] = CreateComponent(go, c.GetType());
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, go, map);
			}
			return go;
		}

		private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
				{
					continue;
				}
				bool standIn = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					if (!standIn && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
					{
						continue;
					}
					object value;
					if (CopyValue(f.GetValue(source), map, 0, out value))
					{
						f.SetValue(target, value);
					}
				}
			}
		}

		// False leaves the target's own (constructed) value, as Unity does for what it does not serialise.
		private static bool CopyValue(object value, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return true;
			}
			if (value is Object)
			{
				Object mapped;
				if (map.TryGetValue((Object)value, out mapped))
				{
					result = mapped;
				}
				return true;
			}
			Type type = value.GetType();
			if (value is Array)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object element;
					copy.SetValue(CopyValue(source.GetValue(i), map, depth + 1, out element) ? element : source.GetValue(i), i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object element;
					copy.Add(CopyValue(item, map, depth + 1, out element) ? element : item);
				}
				result = copy;
				return true;
			}
			if (depth < 8 && type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (ctor != null)
				{
					copy = ctor.Invoke(null);
				}
				CopyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}
		#endregion
	}
}
