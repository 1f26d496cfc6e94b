/*
 * Reads a player's commands from standard input and turns each into engine frames. Start registers
 * the three scene builders and lets one frame build scene 0. Run splits a line into words and
 * resolves the named active objects with Find before any frame runs. It then hands the input to
 * Engine.Frame, so the input lands after Start and before Update of that frame. Timed commands run
 * whole 0.02 s frames through Engine.Run, and Show walks the active object tree. Bad words,
 * missing arguments and unknown names print a message instead of ending the loop.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game's scripts. It loads the main menu, then takes a
/// player's commands, one a line, until input ends, quit, or the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Start ();
		string line;
		// Engine.quit is tested before ReadLine, so once a command makes the game quit, no further
		// line is read. End of input gives null and also ends the loop.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Run (line);
		}
	}

	/// <summary>Builds the scene list, loads scene 0 and runs a frame.</summary>
	public static void Start () {
		// Clearing first lets Start be called again without the list growing; a builder's position
		// in the list is the build index that LoadLevel takes.
		Engine.scenes.Clear ();
		Engine.scenes.AddRange (new Action[] { Scenes.MainMenu, Scenes.LevelSelection, Scenes.Gameplay });
		// LoadLevel only records the index. The Frame below is what clears the old objects, builds
		// scene 0 and runs its Awake and Start.
		Application.LoadLevel (0);
		Engine.Frame (null);
	}

	/// <summary>Does one command: click, hold, key, enter, leave, hit, speed, wait or show.</summary>
	public static void Run (string line) {
		// RemoveEmptyEntries makes repeated spaces harmless and turns a blank line into no words,
		// which the empty case ignores.
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "click":
				// Lookups happen before the frame, so a missing name throws here and reaches the
				// catch below; an exception inside the frame's input would only be logged by the
				// engine.
				Button button = Find<Button> (words [1]);
				Engine.Frame (() => button.OnPointerClick (new PointerEventData ()));
				break;
			case "hold":
				GameObject held = Find<Transform> (words [1]).gameObject;
				// Press, then the seconds minus one frame, then release. For 2.5 s that is
				// Math.Round(2.48 / 0.02) = 124 frames in between, so the release comes 125 frames
				// (2.5 s) after the press.
				Engine.Frame (() => Pointer (held, true));
				Engine.Run (Number (words [2]) - Engine.frameTime);
				Engine.Frame (() => Pointer (held, false));
				break;
			case "key":
				KeyCode key = (KeyCode) Enum.Parse (typeof (KeyCode), words [1]);
				// The key is added inside the frame so Update sees it held, and removed right
				// after, so it is down for exactly one frame.
				Engine.Frame (() => Engine.keys.Add (key));
				Engine.keys.Remove (key);
				break;
			case "enter":
			case "leave":
				Collider other = Find<Collider> (words [1]);
				GameObject zone = Find<Transform> (words [2]).gameObject;
				// Every script on the zone gets the message with the collider as argument; scripts
				// without that method are passed over.
				Engine.Frame (() => zone.SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other));
				break;
			case "hit":
				Collision collision = new Collision { gameObject = Find<Collider> (words [1]).gameObject };
				GameObject hit = Find<Transform> (words [2]).gameObject;
				Engine.Frame (() => hit.SendMessage ("OnCollisionEnter", collision));
				break;
			case "speed":
				// The speed always goes to the object named Car, along x.
				Rigidbody body = Find<Rigidbody> ("Car");
				float speed = Number (words [1]);
				Engine.Frame (() => body.velocity = new Vector3 (speed, 0, 0));
				break;
			case "wait":
				// Engine.Run rounds to whole frames: wait 3.5 is 175 frames, and anything under
				// 0.01 s runs none.
				Engine.Run (Number (words [1]));
				break;
			case "show":
				Console.WriteLine ("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + (AudioListener.pause ? ", sound paused" : ""));
				Show (null, "  ");
				break;
			case "":
				break;
			default:
				Console.WriteLine ("commands: click NAME, hold NAME SECONDS, key KEY, enter WHAT ZONE, leave WHAT ZONE, hit WHAT OBJECT, speed N, wait SECONDS, show, quit");
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("can't do \"" + line + "\": " + e.Message);
		}
	}

	/// <summary>
	/// Invariant culture keeps the decimal point a period whatever the machine's locale.
	/// </summary>
	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// GameObject.Find sees active objects only, so a hidden dialog's button can't be named; among
	/// active objects with the name, the first created wins.
	/// </summary>
	static T Find<T> (string name) where T : class {
		GameObject found = GameObject.Find (name);
		T component = found == null ? null : found.GetComponent<T> ();
		if (component == null) {
			throw new ArgumentException ("no active object " + name + " with a " + typeof (T).Name);
		}
		return component;
	}

	/// <summary>Presses or lets go the pointer on the enabled handlers of the object.</summary>
	static void Pointer (GameObject target, bool down) {
		// Disabled handlers are skipped, so a hold script that is not yet enabled ignores the
		// press.
		foreach (MonoBehaviour handler in target.GetComponents<MonoBehaviour> ()) {
			if (handler.enabled && down && handler is IPointerDownHandler) {
				((IPointerDownHandler) handler).OnPointerDown (new PointerEventData ());
			} else if (handler.enabled && !down && handler is IPointerUpHandler) {
				((IPointerUpHandler) handler).OnPointerUp (new PointerEventData ());
			}
		}
	}

	/// <summary>Each active object under its parent, with what a player sees or hears of it.</summary>
	static void Show (Transform parent, string indent) {
		// FindObjectsOfType returns only transforms of active objects, so inactive objects and
		// everything under them are left out. Each call scans them all and keeps the direct
		// children.
		foreach (Transform child in UnityEngine.Object.FindObjectsOfType<Transform> ()) {
			if (child.parent != parent) {
				continue;
			}
			GameObject shown = child.gameObject;
			Text text = shown.GetComponent<Text> ();
			Button button = shown.GetComponent<Button> ();
			Image image = shown.GetComponent<Image> ();
			AudioSource sound = shown.GetComponent<AudioSource> ();
			Animator animator = shown.GetComponent<Animator> ();
			NavMeshAgent agent = shown.GetComponent<NavMeshAgent> ();
			// The scale is printed only when it is not one on every axis, with up to two decimals.
			string scale = child.localScale.ToString ();
			Console.WriteLine (indent + shown.name
				+ (text != null ? " \"" + text.text + "\"" : "")
				+ (button != null && !(button.enabled && button.interactable) ? " (can't be clicked)" : "")
				+ (image != null && image.enabled && image.sprite != null ? " image " + image.sprite.name : "")
				+ (sound != null && sound.isPlaying ? " (sound playing)" : "")
				+ (animator != null && animator.state != null ? " animator " + animator.state : "")
				+ (scale != "(1, 1, 1)" ? " scale " + scale : "")
				+ (agent != null ? " heading for " + agent.destination : ""));
			Show (child, indent + "  ");
		}
	}
}
