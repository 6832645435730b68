// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members that src/ calls,
// with the behaviour its scripts rely on, plus the Host class that example/ uses to play frames.
// No rendering, physics or sound: the host hands in contacts and keys itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public override string ToString() { return "(" + Host.Format(x) + ", " + Host.Format(y) + ", " + Host.Format(z) + ")"; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public override string ToString() { return "RGBA(" + Host.Format(r) + ", " + Host.Format(g) + ", " + Host.Format(b) + ", " + Host.Format(a) + ")"; }
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public enum KeyCode { None, Escape }

	public class HideInInspector : Attribute {}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static int frameCount;
	}

	/// <summary>
	/// PlayerPrefs values here live in memory for one run only, unlike Unity, which saves them
	/// between runs.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Input {
		// Host part: the key held during the current frame.
		public static KeyCode held;

		public static bool GetKey(KeyCode key) { return key == held; }
	}

	public static class Application {
		// Host part: the scene asked for, loaded by the host after the frame, and whether Quit was called.
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void Quit() { quit = true; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Handheld {
		/// <summary>
		/// This prints its name instead of vibrating the device.
		/// </summary>
		public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Only the parent's position is added here, unlike Unity, which also applies the parent's
		/// rotation and scale to the local position.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Angles are simply added to the parent's angles here, while Unity composes the two
		/// rotations, so results differ once more than one axis turns.
		/// </summary>
		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
	}

	public class Collider : Component {}

	public class Collision {
		public GameObject gameObject;

		public Collision(GameObject other) { gameObject = other; }
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// A removed component is no longer updated, even later in the frame that removed it.
		internal void RemoveComponent(Component c) {
			components.Remove(c);
			c.gameObject = null;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find(string name) {
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }

		public void SendMessage(string methodName, object value) { Send(methodName, new object[] { value }); }

		/// <summary>
		/// A message that no component's method receives is dropped silently here, unlike Unity's
		/// SendMessage, which by default logs an error.
		/// </summary>
		void Send(string methodName, object[] args) {
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				b.Call(methodName, args);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(IEnumerator routine) {
			Host.Step(new Host.Routine { owner = this, body = routine });
		}

		public void Invoke(string methodName, float time) { StartCoroutine(Delayed(methodName, time)); }

		IEnumerator Delayed(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Call(methodName, new object[0]);
		}

		// Calls a method by name, whatever its visibility, and runs an IEnumerator result as a coroutine.
		internal void Call(string methodName, object[] args) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return;
			if (m.Invoke(this, args) is IEnumerator routine)
				StartCoroutine(routine);
		}
	}

	/// <summary>
	/// The host's part, not Unity's: the objects of the loaded scene, one frame at a time at 50 a
	/// second in scaled time, and clearing the scene before the next one is built.
	/// </summary>
	public static class Host {
		public const float step = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		// Runs a coroutine to its next yield and keeps it while it has more to do.
		internal static void Step(Routine r) {
			if (!r.body.MoveNext())
				return;
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
			r.frame = Time.frameCount;
			routines.Add(r);
		}

		public static void Frame() {
			Time.frameCount++;
			// deltaTime here is a fixed 0.02 seconds times timeScale, unlike Unity, which measures
			// how long the last frame took.
			Time.deltaTime = step * Time.timeScale;
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start", new object[0]);
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject != null))
				b.Call("Update", new object[0]);
			foreach (Routine r in routines.ToList()) {
				if (r.frame == Time.frameCount || !r.owner.gameObject.activeInHierarchy)
					continue;
				r.wait -= Time.deltaTime;
				if (r.wait <= 0 && routines.Remove(r))
					Step(r);
			}
		}

		public static void Clear() {
			objects.Clear();
			routines.Clear();
		}

		public static string Format(float f) { return (Math.Round(f, 2) + 0).ToString("0.##", CultureInfo.InvariantCulture); }
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Component {}
}
