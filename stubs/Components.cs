// Stand-in for the Unity engine's built-in components and services (UnityEngine): transforms,
// camera, colliders, rigidbodies, renderers, textures, sprites, audio, animator, time, input,
// screen, application and resources. Values are kept; nothing is drawn or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Stores component state in plain fields and derives the rest by arithmetic: world position
	/// and rotation from the parent chain, camera rays from field of view and screen size, and hits
	/// from a ray-sphere test. Parent changes pass activation on to Engine.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		[NoCopy] internal Transform _parent;
		[NoCopy] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				GameObject go = gameObject;
				if (go.asset || Engine.Building) return;
				if (go.activeInHierarchy && !go.live) Engine.Activate(go);
				else if (!go.activeInHierarchy && go.live) Engine.Deactivate(go);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		internal float MaxScale { get { Vector3 s = lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) { Translate(new Vector3(x, y, z), relativeTo); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Here anchoredPosition is simply the local x and y, ignoring anchors, unlike Unity, which
		/// measures it from the anchor reference point.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// The rect is always centred, as if the pivot were 0.5, 0.5; Unity offsets it by the
		/// pivot.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get { return Engine.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		Vector3 Local(Vector3 screen)
		{
			return new Vector3((2 * screen.x / Screen.width - 1) * TanHalf * Aspect, (2 * screen.y / Screen.height - 1) * TanHalf, 1);
		}
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position, transform.rotation * Local(pos)); }
		public Vector3 ScreenToWorldPoint(Vector3 pos) { return transform.position + transform.rotation * (Local(pos) * pos.z); }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = new RaycastHit(); return false; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			float r = radius * transform.MaxScale;
			float b = Vector3.Dot(oc, ray.direction), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
			if (disc < 0) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0) t = -b + (float)Math.Sqrt(disc);
			if (t < 0 || t > maxDistance) return false;
			hit = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = this };
			return true;
		}
	}

	/// <summary>
	/// A box collider never reports a hit in this stub, because it keeps the base Raycast that
	/// always returns false; Unity tests the ray against the box.
	/// </summary>
	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add((layer1, layer2)); else ignored.Remove((layer1, layer2));
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains((layer1, layer2)) || ignored.Contains((layer2, layer1)); }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }

	public class Texture : Object
	{
		public FilterMode filterMode;
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>True for PNG data; the size is read from its header.</summary>
		public bool LoadImage(byte[] data)
		{
			// JPG data is rejected here, returning false and leaving the size unchanged, while
			// Unity decodes JPG as well as PNG.
			byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(sig)) return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot argument is ignored and no pivot is stored, unlike Unity's Sprite.Create.
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class Material : Object, ICloneable
	{
		public object Clone() { return MemberwiseClone(); }
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which stays true until Stop even for a clip that is not
		/// looped; Unity clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		[NoCopy] readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		[NoCopy] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string playedState;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void Play(string state) { playedState = state; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 1f / 60;
		public static float time;
		public static int frameCount { get { return Engine.FrameCount; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Touches and keys of the current frame, as the host set them.</summary>
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static string persistentDataPath = "./data";
		/// <summary>
		/// Quit only sets a flag for the host to read; Unity closes the application.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Resources
	{
		/// <summary>Finds Resources/&lt;path&gt;.* beside the program, or a host prefab for GameObjects.</summary>
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject)) return Engine.Prefabs.TryGetValue(path, out GameObject p) ? (T)(Object)p : null;
			string dir = Path.GetDirectoryName(Path.Combine(Engine.ResourcesFolder, path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name) : null;
			if (file == null) return null;
			if (typeof(T) == typeof(AudioClip)) return (T)(Object)new AudioClip { name = name };
			var tex = new Texture2D(0, 0) { name = name };
			tex.LoadImage(File.ReadAllBytes(file));
			if (typeof(T) == typeof(Sprite)) return (T)(Object)Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			return (T)(Object)tex;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadScene(int index) { Engine.LoadScene(index); }
	}
}
