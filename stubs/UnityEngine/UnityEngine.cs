// Stand-in for the Unity engine, which is not rebuilt: the classes and members that the game's
// scripts call, with the frame, coroutine, invoke, find and scene-load rules they rely on. Nothing
// is drawn and no physics runs: the host feeds the player's input and the collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>Every T, enabled or not, on the objects active in the scene.</summary>
		public static T[] FindObjectsOfType<T> () where T : class {
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray ();
		}

		public static T FindObjectOfType<T> () where T : class {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		/// <summary>The new object joins the loaded scene.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Awake ();
		}

		public T[] GetComponents<T> () where T : class {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponent<T> () where T : class {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.Awake ();
			return component;
		}

		/// <summary>An active object only, else null.</summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Calls the method on each script of the object, with the value where it takes one.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				Engine.Call (script, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform FindChild (string name) {
			GameObject child = Engine.objects.Find (g => g.transform.parent == this && g.name == name);
			return child == null ? null : child.transform;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Runs the coroutine at once up to its first yield.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator) Engine.Call (this, methodName, null));
		}

		public void StopAllCoroutines () {
			Engine.routines.RemoveAll (r => r.owner == this);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Invoke { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>Waits in real time, so it also passes while timeScale is 0.</summary>
	public class WaitForSecondsRealtime {
		internal readonly float seconds;

		public WaitForSecondsRealtime (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static int loadedLevel;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.loading = index;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit: the game quits");
			Engine.quit = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) {
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour {
		public static bool pause;
	}

	public class Animator : Behaviour {
		public string state;
		public void Play (string stateName) { state = stateName; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
	}

	public class Sprite : Object { }

	/// <summary>
	/// The host's part: the scene builders by build index, and the frames. A frame is 0.02 s of real
	/// time: Start where due, the host's input, Update, the coroutines due, LateUpdate, the invokes
	/// due, then a scene load asked for during the frame, with its Awake and Start.
	/// </summary>
	public static class Engine {
		public const float frameTime = 0.02f;
		public static List<Action> scenes = new List<Action> ();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<Invoke> invokes = new List<Invoke> ();
		internal static double time, realtime;
		internal static int loading = -1;
		static bool building;
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		internal class Invoke {
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		public static void Run (float seconds) {
			for (int frame = (int) Math.Round (seconds / frameTime); frame > 0; frame--) {
				Frame (null);
			}
		}

		public static void Frame (Action input) {
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			realtime += frameTime;
			Each ("Start");
			if (input != null) {
				try {
					input ();
				} catch (Exception e) {
					Log (e);
				}
			}
			Each ("Update");
			foreach (Routine routine in routines.Where (r => r.due <= (r.body.Current is WaitForSecondsRealtime ? realtime : time)).ToArray ()) {
				if (routines.Contains (routine)) {
					Step (routine);
				}
			}
			Each ("LateUpdate");
			foreach (Invoke invoke in invokes.Where (i => i.due <= time).ToArray ()) {
				invoke.due += invoke.rate;
				if (invoke.owner.enabled && invoke.owner.gameObject.activeInHierarchy) {
					Call (invoke.owner, invoke.method, null);
				}
			}
			if (loading >= 0) {
				objects.Clear ();
				routines.Clear ();
				invokes.Clear ();
				Application.loadedLevel = loading;
				loading = -1;
				building = true;
				scenes [Application.loadedLevel] ();
				building = false;
				Awake ();
				Each ("Start");
			}
		}

		/// <summary>Start once, before the first Update, then Update or LateUpdate, for enabled scripts on active objects.</summary>
		static void Each (string method) {
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ()) {
				bool due = method == "Start" ? !script.started : script.started;
				if (due && script.awoken && script.enabled && script.gameObject.activeInHierarchy) {
					script.started = true;
					Call (script, method, null);
				}
			}
		}

		/// <summary>Awake once for each script whose object is active; a scene's objects wait until it is built.</summary>
		internal static void Awake () {
			if (building) {
				return;
			}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (!script.awoken) {
					script.awoken = true;
					Call (script, "Awake", null);
				}
			}
		}

		internal static void Step (Routine routine) {
			routines.Remove (routine);
			try {
				if (!routine.body.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Log (e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			WaitForSecondsRealtime real = routine.body.Current as WaitForSecondsRealtime;
			routine.due = real != null ? realtime + real.seconds : time + (wait == null ? 0 : wait.seconds);
			routines.Add (routine);
		}

		/// <summary>Calls a method, public or private, by name, as Unity's messages do.</summary>
		internal static object Call (object target, string methodName, object value) {
			MethodInfo method = target.GetType ().GetMethod (methodName, Flags);
			try {
				return method == null ? null : method.Invoke (target, method.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (Exception e) {
				Log (e);
				return null;
			}
		}

		/// <summary>A script's exception is printed, as Unity's console shows it, and the frame goes on.</summary>
		static void Log (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}
}
