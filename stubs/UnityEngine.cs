// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): not Unity, and no
// rendering, physics or sound output. A plain frame loop (Engine, the host's handle) with the messages, Invoke,
// coroutines, scaled time and delayed Destroy; in-memory PlayerPrefs; keys and one touch the host sets; a flat
// square navmesh whose agents walk straight to their destination. Only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }
	public class SpaceAttribute : Attribute { }

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || !Alive (a) && !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// The cast means destroying a component throws here, unlike Unity, which removes just that
		/// component.
		/// </summary>
		public static void Destroy (Object obj, float t) => Engine.Later (null, t, 0, () => Engine.Kill ((GameObject)obj));
		public static T FindObjectOfType<T> () where T : Object =>
			Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.parts).OfType<T> ().FirstOrDefault ();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> parts = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this, name = name };
			parts.Add (c);
			if (activeSelf) c.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : class => parts.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () where T : class => parts.OfType<T> ().ToArray ();

		// Activation wakes the components (Awake the first time, then OnEnable); deactivation stops coroutines.
		public void SetActive (bool value)
		{
			if (value == activeSelf || destroyed) return;
			activeSelf = value;
			foreach (var c in parts.ToList ()) {
				if (value) c.Wake (); else c.Sleep ();
			}
			if (!value) Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
		internal virtual void Wake () { }
		internal virtual void Sleep () { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				if (!value && gameObject.activeSelf) Sleep ();
				on = value;
				if (value && gameObject.activeSelf) Wake ();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		bool awake;
		internal bool started;
		internal bool Ready => awake && enabled && gameObject.activeSelf && !destroyed;

		internal object Send (string method)
		{
			var key = (GetType (), method);
			if (!methods.TryGetValue (key, out var m))
				methods[key] = m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal override void Wake ()
		{
			if (!awake) {
				awake = true;
				Send ("Awake");
			}
			if (enabled) Send ("OnEnable");
		}

		internal override void Sleep ()
		{
			if (awake && enabled) Send ("OnDisable");
		}

		public void Invoke (string methodName, float time) => Engine.Later (this, time, 0, () => Send (methodName));
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.Later (this, time, repeatRate, () => Send (methodName));
		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Send (methodName));
		public void StartCoroutine (IEnumerator routine) => Engine.Step (new Engine.Routine { owner = this, it = routine });
		public static void print (object message) => Debug.Log (message);
	}

	/// <summary>The host's side of the engine: the scene's objects and the frame loop, at a fixed frame time.</summary>
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 s (times timeScale), unlike Unity, where frame time
		/// varies.
		/// </summary>
		public const double frame = 0.02;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal class Timer { public Object owner; public double due; public float repeat; public Action act; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public Func<bool> ready; }
		static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static string loading;

		internal static void Later (Object owner, float time, float repeat, Action act) =>
			timers.Add (new Timer { owner = owner, due = Time.now + time, repeat = repeat, act = act });

		internal static void Step (Routine r)
		{
			if (r.it.MoveNext ()) {
				r.ready = (r.it.Current as YieldInstruction)?.done ?? (() => true);
				if (!routines.Contains (r)) routines.Add (r);
			} else {
				routines.Remove (r);
			}
		}

		internal static void Kill (GameObject go)
		{
			if (go.destroyed) return;
			go.SetActive (false);
			foreach (var m in go.parts.OfType<MonoBehaviour> ()) m.Send ("OnDestroy");
			foreach (var c in go.parts) c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
		}

		public static void Run (double seconds)
		{
			for (int i = (int)Math.Round (seconds / frame); i > 0; i--) Frame ();
		}

		public static void Frame ()
		{
			if (loading != null) {
				foreach (var go in objects.ToList ()) Kill (go);
				timers.Clear ();
				routines.Clear ();
				Time.levelStart = Time.now;
				Application.loadedLevelName = loading;
				loading = null;
				SceneManagement.SceneManager.builders[Application.loadedLevelName] ();
			}
			Time.deltaTime = (float)frame * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.real += frame;
			Input.Advance ();
			var live = objects.Where (o => o.activeSelf).SelectMany (o => o.parts).ToList ();
			foreach (var m in live.OfType<MonoBehaviour> ()) {
				if (m.Ready && !m.started) {
					m.started = true;
					m.Send ("Start");
				}
			}
			// No FixedUpdate or LateUpdate is sent here, unlike Unity.
			foreach (var m in live.OfType<MonoBehaviour> ()) if (m.Ready) m.Send ("Update");
			foreach (var a in live.OfType<NavMeshAgent> ()) if (!a.destroyed) a.Move ();
			foreach (var t in timers.ToList ()) {
				if (!ReferenceEquals (t.owner, null) && t.owner.destroyed) timers.Remove (t);
				else if (Time.now >= t.due - 1e-6) {
					if (t.repeat > 0) t.due += t.repeat; else timers.Remove (t);
					t.act ();
				}
			}
			foreach (var r in routines.ToList ()) if (routines.Contains (r) && r.ready ()) Step (r);
			// OnGUI runs once per frame here, whereas Unity may call it several times a frame,
			// once per GUI event.
			foreach (var m in live.OfType<MonoBehaviour> ()) if (m.Ready) m.Send ("OnGUI");
		}
	}

	public class YieldInstruction { internal Func<bool> done; }
	public class WaitForSeconds : YieldInstruction
	{
		public WaitForSeconds (float seconds) { double t = Time.now + seconds; done = () => Time.now >= t - 1e-6; }
	}
	public class WaitForSecondsRealtime : YieldInstruction
	{
		public WaitForSecondsRealtime (float time) { double t = Time.real + time; done = () => Time.real >= t - 1e-6; }
	}

	public static class Time
	{
		internal static double now, real, levelStart;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
		public static float unscaledTime => (float)real;
		public static float timeSinceLevelLoad => (float)(now - levelStart);
	}

	public static class Application
	{
		/// <summary>
		/// Always false here; Unity gives true inside the editor.
		/// </summary>
		public static bool isEditor => false;
		public static string loadedLevelName { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values, whereas Unity reports the real screen.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out var v) ? v : defaultValue;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	/// <summary>
	/// Only D and F exist here, so any other key name fails to parse.
	/// </summary>
	public enum KeyCode { D, F }

	/// <summary>Keys and one touch (or mouse) position, set by the host.</summary>
	public static class Input
	{
		static KeyCode? pressed, down, up;
		public static Vector3 mousePosition;
		public static bool touching;

		// The key is down in the next frame and up in the one after.
		public static void Press (KeyCode key) => pressed = key;
		internal static void Advance ()
		{
			up = down;
			down = pressed;
			pressed = null;
		}
		public static bool GetKeyDown (KeyCode key) => down == key;
		public static bool GetKeyUp (KeyCode key) => up == key;
		/// <summary>
		/// The button argument is ignored, unlike Unity, which tells the buttons apart.
		/// </summary>
		public static bool GetMouseButton (int button) => touching;
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => Math.Max (min, Math.Min (max, value));
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed gives the same sequence every run, unlike Unity, which seeds differently
		/// each run.
		/// </summary>
		static readonly System.Random rng = new System.Random (1);
		public static int Range (int min, int max) => rng.Next (min, max);
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					var v = new Vector3 ((float)rng.NextDouble () * 2 - 1, (float)rng.NextDouble () * 2 - 1, (float)rng.NextDouble () * 2 - 1);
					if (v.magnitude <= 1) return v;
				}
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => default;
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color green => new Color (0, 1, 0, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f, 1);
		public static Color red => new Color (1, 0, 0, 1);
	}

	public record struct Rect (float x, float y, float width, float height)
	{
		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			double pitch = Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)), yaw = Math.Atan2 (d.x, d.z);
			localEulerAngles = new Vector3 ((float)(-pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public class AudioClip : Object { public AudioClip (string name) { this.name = name; } }
	public class Sprite : Object { public Sprite (string name) { this.name = name; } }
	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip (string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Keeps the clip it was last told to play.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public string playing;
		/// <summary>
		/// Any name counts as played and returns true, unlike Unity, which returns false for a clip
		/// it does not have; CrossFade and Blend switch at once.
		/// </summary>
		public bool Play (string animation) { playing = animation; return true; }
		public void CrossFade (string animation) => Play (animation);
		public void Blend (string animation) => Play (animation);
		public bool IsPlaying (string animation) => playing == animation;
	}

	/// <summary>Keeps the clip it last played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip played;
		public bool isPlaying;
		public void PlayOneShot (AudioClip clip) { played = clip; isPlaying = true; }
		public void Stop () => isPlaying = false;
	}

	public class Camera : Behaviour { }
	public class GUITexture : Behaviour { }
	public class CharacterController : Component { }
	public class Rigidbody : Component { public bool isKinematic; }

	public struct NavMeshHit { public Vector3 position; }
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
	public class NavMeshPath { public NavMeshPathStatus status; }

	/// <summary>One flat square navmesh at y = 0, from -size to size on x and z.</summary>
	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static float size = 150;

		internal static Vector3 Nearest (Vector3 p) => new Vector3 (Mathf.Clamp (p.x, -size, size), 0, Mathf.Clamp (p.z, -size, size));

		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			var p = Nearest (sourcePosition);
			bool found = Vector3.Distance (p, sourcePosition) <= maxDistance;
			hit = new NavMeshHit { position = found ? p : new Vector3 (float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity) };
			return found;
		}
	}

	/// <summary>Walks straight to its destination at its speed; hasPath while under way.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8;
		public bool hasPath { get; private set; }
		Vector3 destination;
		bool stopped;

		public bool CalculatePath (Vector3 targetPosition, NavMeshPath path)
		{
			// Valid only for a target at y = 0 inside the square; there are no obstacles to route
			// around.
			bool onMesh = Vector3.Distance (NavMesh.Nearest (targetPosition), targetPosition) < 0.01f;
			path.status = onMesh ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid;
			return onMesh;
		}

		public bool SetDestination (Vector3 target)
		{
			// The target is clamped into the square and this always returns true, so the agent
			// walks a straight line.
			destination = NavMesh.Nearest (target);
			hasPath = true;
			return true;
		}

		public void Stop () => stopped = true;
		public void Resume () => stopped = false;

		internal void Move ()
		{
			// Moves at full speed from the first frame and ignores acceleration, unlike Unity's
			// agent.
			if (!hasPath || stopped || !enabled) return;
			var d = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (d.magnitude <= step) {
				transform.position = destination;
				hasPath = false;
			} else {
				transform.position += d * (step / d.magnitude);
			}
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>fillAmount is clamped to 0..1; CrossFadeAlpha fades alpha over its duration.</summary>
	public class Image : Behaviour
	{
		float fill = 1, from = 1, to = 1, start, length;
		bool realtime;
		public Color color;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp (value, 0, 1); }
		float now => realtime ? Time.unscaledTime : Time.time;
		public float alpha => length <= 0 ? to : from + (to - from) * Mathf.Clamp ((now - start) / length, 0, 1);

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			from = this.alpha;
			to = alpha;
			realtime = ignoreTimeScale;
			start = now;
			length = duration;
		}
	}

	public class Text : Behaviour { public string text = string.Empty; }
	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The host's scene builders by name: LoadScene empties the scene and builds it again, at the next frame.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		public static void LoadScene (string sceneName) => Engine.loading = sceneName;
	}
}
