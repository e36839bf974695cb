// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, and in Host the engine's part that makes them run (the loaded scene, the frame loop,
// messages, coroutines, timed Destroy and the animation clock). No rendering, physics simulation or
// transform hierarchy maths: a rigidbody keeps the velocity it is given and local angles are the
// world angles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// With a time of zero or less this stub destroys the object at once, inside the call;
		/// Unity only destroys it after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Host.Later(t, () => Host.Kill(obj)); }

		// Copies the original's components onto a new object in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, activeSelf = from.activeSelf };
			// Only this object's own components are copied; Unity's Instantiate also clones every
			// child object beneath the original.
			foreach (Component c in from.GetComponents<Component>().Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.name = copy.name;
				clone.awake = clone.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Host.Enable(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was) Host.Enable(this);
		}

		// Calls the method on each component that has it, private ones included.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in GetComponents<Component>())
				if (c && activeInHierarchy) Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name) { return Host.objects.LastOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }

		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Transform parent;

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }
		public Transform root { get { return parent == null ? this : parent.root; } }

		public bool IsChildOf(Transform other) { return this == other || parent != null && parent.IsChildOf(other); }

		public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

		// Turns the direction by the angles as Unity does: about z, then x, then y.
		public Vector3 TransformDirection(Vector3 v)
		{
			double r = Math.PI / 180, x = eulerAngles.x * r, y = eulerAngles.y * r, z = eulerAngles.z * r;
			float sx = (float)Math.Sin(x), cx = (float)Math.Cos(x), sy = (float)Math.Sin(y), cy = (float)Math.Cos(y), sz = (float)Math.Sin(z), cz = (float)Math.Cos(z);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
		}
	}

	// Only carried from one transform to another.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Turns a towards b as directions and blends their lengths; t is clamped to 0..1.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			double angle = la * lb == 0 ? 0 : Math.Acos(Mathf.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1, 1));
			if (angle < 1e-5) return a + (b - a) * t;
			float s = (float)Math.Sin(angle), wa = (float)Math.Sin((1 - t) * angle) / s / la, wb = (float)Math.Sin(t * angle) / s / lb;
			return (a * wa + b * wb) * (la + (lb - la) * t);
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		// The upper bound is exclusive.
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame here lasts exactly 0.02 seconds; in Unity deltaTime is measured anew for
		/// each frame and varies.
		/// </summary>
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, maximumDeltaTime = 1f / 3, fixedTime;
	}

	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// The values live only in memory for this run; Unity writes PlayerPrefs to storage, so
		/// they outlast the application.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return prefs.GetValueOrDefault(key) is int value ? value : 0; }
		public static string GetString(string key) { return prefs.GetValueOrDefault(key) as string ?? ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>
		/// The new scene is built within this call, so code after LoadLevel runs in the new scene;
		/// Unity only switches scenes on a later frame.
		/// </summary>
		public static void LoadLevel(string name) { Host.Load(name); }
		public static void Quit() { Host.quit = true; }
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(string name, float length) { states[name] = new AnimationState { length = length }; }

		// Stops the others and plays this state, from its start unless it is already playing.
		public void Play(string name)
		{
			foreach (string other in states.Keys) if (other != name) Stop(other);
			if (!states[name].playing) states[name].time = 0;
			states[name].playing = true;
		}

		/// <summary>
		/// This switches at once; Unity fades the clip in and the others out over a blend time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { foreach (string name in states.Keys) Stop(name); }
		public void Stop(string name) { states[name].playing = false; states[name].time = 0; }
		public bool IsPlaying(string name) { return states[name].playing; }

		// A state plays forward by time x speed and stops when it reaches its length.
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values)
				if (s.playing && (s.time += deltaTime * s.speed) >= s.length)
				{
					s.time = s.length;
					s.playing = false;
				}
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true from then on; in Unity it turns false again once the clip has
		/// finished.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity;
		public Vector3 velocity;

		// Mass 1: an impulse adds itself to the velocity of a body that isn't kinematic.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic) velocity = velocity + force;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
	}

	public class Collider : Component
	{
		/// <summary>
		/// The centre is always the object's position; Unity gives the centre of the collider's
		/// world-space bounding box, which can lie elsewhere.
		/// </summary>
		public Bounds bounds { get { return new Bounds { center = transform.position }; } }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's own part: the loaded scene, and the frame loop that sends the scripts their messages.
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static bool quit;
		static int frame;
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static List<(float at, Action act)> timers = new List<(float, Action)>();

		// Ends the scene, builds the named one and sends Awake, OnEnable and Start once it is wired.
		public static void Load(string level)
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			routines.Clear();
			timers.Clear();
			Application.loadedLevelName = level;
			build(level);
			foreach (GameObject g in objects.ToArray()) Wake(g);
			StartAll();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--) Frame();
		}

		// The key goes down or up for the next frame.
		public static void Key(string name, bool down) { (down ? Input.down : Input.up).Add(name); }

		static void Frame()
		{
			Time.fixedTime = ++frame * Time.fixedDeltaTime;
			StartAll();
			Send("FixedUpdate");
			Send("Update");
			Input.down.Clear();
			Input.up.Clear();
			foreach (var r in routines.ToArray())
				if (r.wake <= Time.fixedTime && routines.Remove(r) && r.owner) Resume(r.owner, r.routine);
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) foreach (Animation a in g.GetComponents<Animation>()) a.Advance(Time.deltaTime);
			foreach (var t in timers.ToArray())
				if (t.at <= Time.fixedTime && timers.Remove(t)) t.act();
		}

		static IEnumerable<MonoBehaviour> Live() { return objects.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b && b.gameObject.activeInHierarchy); }

		static void StartAll()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
		}

		static void Send(string message) { foreach (MonoBehaviour b in Live()) Call(b, message); }

		internal static void Call(Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			{
				if (!b || !g.activeInHierarchy) return;
				if (!b.awake) { b.awake = true; Call(b, "Awake"); }
				Call(b, "OnEnable");
			}
		}

		// Wakes the object and whatever under it has just become active.
		internal static void Enable(GameObject g)
		{
			foreach (GameObject o in objects.ToArray()) if (o.transform.IsChildOf(g.transform)) Wake(o);
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds its time.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add((owner, routine, Time.fixedTime + (wait == null ? 0 : wait.seconds)));
		}

		internal static void Later(float seconds, Action act)
		{
			if (seconds <= 0) act();
			else timers.Add((Time.fixedTime + seconds, act));
		}

		// Destroys the object with its components and everything under it, sending OnDisable to the active.
		internal static void Kill(Object o)
		{
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null) return;
			foreach (GameObject d in objects.Where(x => x.transform.IsChildOf(g.transform)).ToArray())
			{
				if (d.activeInHierarchy) foreach (MonoBehaviour b in d.GetComponents<MonoBehaviour>()) Call(b, "OnDisable");
				d.destroyed = true;
				foreach (Component c in d.components) c.destroyed = true;
				objects.Remove(d);
			}
		}
	}
}
