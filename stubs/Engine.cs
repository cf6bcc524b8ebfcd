// Stand-in for the Unity engine's object model (UnityEngine): objects, components, lifecycle,
// coroutines, frames, scenes, prefabs and resources, as far as the game's scripts and the example
// host use them. No rendering and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps live GameObjects in one list and runs Awake, OnEnable, Start, the update calls,
	/// coroutines and deferred destruction from Step, one frame per call. Scene loads requested
	/// during a frame happen after it: objects are built while Building is set and then woken.
	/// Scripts' methods are found by name through reflection and cached, and Instantiate copies a
	/// hierarchy by reflection, pointing references into the copy.
	/// </summary>
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		[NoCopy] internal bool dontDestroy;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			go.transform.root.gameObject.dontDestroy = true;
		}

		public static void Destroy(Object o) { if (o != null) Engine.destroyQueue.Add(o); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject go in Engine.objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (t.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	/// <summary>Fields that Instantiate leaves to the copy's own set-up.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal class NoCopy : Attribute { }

	public class GameObject : Object
	{
		[NoCopy] internal List<Component> components = new List<Component>();
		[NoCopy] internal bool live, asset;
		[NoCopy] private Transform _transform;
		private bool _active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			_transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.objects.Add(this);
			live = !Engine.Building;
			foreach (Type t in types)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			_active = value;
			if (asset || Engine.Building) return;
			if (value && activeInHierarchy) Engine.Activate(this);
			else if (!value && live) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			components.Add(c);
			if (live && !asset && activeInHierarchy && c is MonoBehaviour mb) Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string method, object arg = null)
		{
			// A missing receiver throws here, for both SendMessage and BroadcastMessage; in Unity
			// the default options only log an error and carry on.
			if (!Engine.Send(this, method, arg)) throw new InvalidOperationException("SendMessage " + method + " has no receiver!");
		}
		public void BroadcastMessage(string method, object arg = null)
		{
			bool any = false;
			foreach (GameObject go in Tree(this).ToList()) any |= Engine.Send(go, method, arg);
			if (!any) throw new InvalidOperationException("BroadcastMessage " + method + " has no receiver!");
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			if (!go.activeInHierarchy) yield break;
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		public static GameObject Find(string name)
		{
			// Only the whole name is matched; Unity's GameObject.Find also accepts a path with
			// slashes and walks the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NoCopy] internal GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string method, object arg = null) { gameObject.SendMessage(method, arg); }
		public void BroadcastMessage(string method, object arg = null) { gameObject.BroadcastMessage(method, arg); }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.live)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		[NoCopy] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string method, object arg = null)
		{
			return Engine.StartRoutine(this, (IEnumerator)Engine.Invoke(this, method, arg), method);
		}
		public void StopCoroutine(string method)
		{
			foreach (Coroutine c in Engine.routines.Where(r => r.owner == this && r.method == method)) c.done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in Engine.routines.Where(r => r.owner == this)) c.done = true; }
	}

	/// <summary>The engine's loop, scenes and bookkeeping, driven by the host.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static int? pendingScene;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>While true, new objects wait to be woken by <see cref="WakeScene"/>.</summary>
		public static bool Building;
		/// <summary>Builds the objects of the scene with that build index.</summary>
		public static Action<int> SceneBuilder;
		/// <summary>Prefabs by Resources path.</summary>
		public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool QuitRequested;
		public static int LoadedScene = -1;
		public static int FrameCount;

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Destroys every object, kept ones too, and clears the engine's state: the app starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			objects.Clear(); destroyQueue.Clear(); routines.Clear(); Prefabs.Clear();
			pendingScene = null; QuitRequested = false; LoadedScene = -1; Building = false;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 1f / 60;
			Input.touches.Clear(); Input.keysDown.Clear();
			Physics.ignored.Clear();
		}

		/// <summary>Makes the object and its children a prefab: outside any scene, its scripts never run.</summary>
		public static GameObject MakeAsset(GameObject go)
		{
			foreach (Transform t in Subtree(go.transform)) { t.gameObject.asset = true; t.gameObject.live = false; objects.Remove(t.gameObject); }
			return go;
		}

		public static void LoadScene(int index) { pendingScene = index; }

		/// <summary>Unloads the current scene at once and builds the one with that index.</summary>
		public static void LoadSceneNow(int index)
		{
			pendingScene = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.dontDestroy).ToList()) DestroyNow(go);
			LoadedScene = index;
			Building = true;
			try { SceneBuilder?.Invoke(index); }
			finally { Building = false; }
			WakeScene();
		}

		/// <summary>Wakes every object that was built while <see cref="Building"/> was set.</summary>
		public static void WakeScene()
		{
			foreach (GameObject go in objects.ToList())
				if (!go.live && go.activeInHierarchy && (go.transform.parent == null || go.transform.parent.gameObject.live))
					Activate(go);
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step()
		{
			FrameCount++;
			// Each frame lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime
			// follows the real time elapsed.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Live().ToList())
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					object r = Call(mb, "Start");
					if (r is IEnumerator e) StartRoutine(mb, e, "Start");
				}
			// FixedUpdate runs exactly once per frame, after every pending Start; Unity runs it on
			// its own fixed timestep, zero or more times per frame.
			foreach (MonoBehaviour mb in Live().ToList()) if (Runs(mb) && mb.started) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Live().ToList()) if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (Coroutine c in routines.ToList())
			{
				if (c.done || c.frame == FrameCount) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.wait is WaitForSeconds && Time.time < c.until) continue;
				if (c.wait is Coroutine other && !other.done) continue;
				Advance(c);
			}
			routines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in Live().ToList()) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject g) DestroyNow(g);
				else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			Input.touches.Clear(); Input.keysDown.Clear();
			if (pendingScene.HasValue) LoadSceneNow(pendingScene.Value);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>());
		}
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.live; }

		internal static void Activate(GameObject go)
		{
			if (go.live || go.asset || go.destroyed) return;
			go.live = true;
			foreach (Component c in go.components.ToList())
			{
				if (!go.activeInHierarchy || !go.live) return;
				if (c is MonoBehaviour mb) Wake(mb);
			}
			foreach (Transform child in go.transform.children.ToList())
				if (go.activeInHierarchy && child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.live && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.live) return;
			go.live = false;
			foreach (Coroutine c in routines.Where(r => r.owner.gameObject == go)) c.done = true;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
			foreach (Transform child in go.transform.children.ToList()) Deactivate(child.gameObject);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			Deactivate(go);
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) if (mb.awoken) Call(mb, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static IEnumerable<Transform> Subtree(Transform t)
		{
			yield return t;
			foreach (Transform child in t.children.ToList())
				foreach (Transform d in Subtree(child)) yield return d;
		}

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static object Call(MonoBehaviour mb, string name) { return Find(mb.GetType(), name) == null ? null : Invoke(mb, name, null); }

		/// <summary>Calls a method by name as Unity does (private ones too), with 0 or 1 argument.</summary>
		public static object Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name) ?? throw new MissingMethodException(mb.GetType().Name, name);
			try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (Find(mb.GetType(), name) != null) { Invoke(mb, name, arg); any = true; }
			return any;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, method = method };
			c.stack.Push(routine);
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = FrameCount;
			c.wait = null;
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				if (!e.MoveNext()) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = y;
				if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		/// <summary>Object.Instantiate: copies the hierarchy; fields pointing inside the original point inside the copy.</summary>
		internal static Object Copy(Object original)
		{
			GameObject root = original is Component oc ? oc.gameObject : (GameObject)original;
			bool wasBuilding = Building;
			var map = new Dictionary<Object, Object>();
			Building = true;
			GameObject copy;
			try { copy = CopyTree(root, null, map); }
			finally { Building = wasBuilding; }
			copy.name = root.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c)
					CopyFields(c, (Component)pair.Value, map);
			if (!Building && copy.activeSelf) Activate(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = src.tag; go.layer = src.layer;
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.parent = parent;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every instance field is copied, including private ones without
					// SerializeField, whereas Unity's Instantiate copies only serialized fields
					// and leaves the others at their initial values. A List is neither an Object
					// nor ICloneable, so the copy shares the original's list; in Unity a
					// serialized list gets its own copy.
					if (f.IsDefined(typeof(NoCopy)) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object v = f.GetValue(src);
					if (v is Object o && map.TryGetValue(o, out Object m)) v = m;
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
						v = na;
					}
					else if (v is ICloneable cl && !(v is string)) v = cl.Clone();
					f.SetValue(dst, v);
				}
		}
	}
}
