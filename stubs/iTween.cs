// Stand-in for the tween library: ScaleTo really moves the target's localScale towards the x, y, z
// given over "time" seconds along its ease, and back and forth for ever with LoopType.pingPong.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutElastic }
	public enum LoopType { none, pingPong }

	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType;
	LoopType loopType;

	/// <summary>Key/value pairs; keys are read whatever their case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		Vector3 scale = target.transform.localScale;
		tween.from = scale;
		tween.to = new Vector3 (Axis (args, "x", scale.x), Axis (args, "y", scale.y), Axis (args, "z", scale.z));
		tween.time = Convert.ToSingle (args ["time"]);
		tween.easeType = args.ContainsKey ("easeType") ? (EaseType) args ["easeType"] : EaseType.linear;
		tween.loopType = args.ContainsKey ("loopType") ? (LoopType) args ["loopType"] : LoopType.none;
	}

	static float Axis (Hashtable args, string key, float current) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : current;
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed >= time) {
			if (loopType != LoopType.pingPong) {
				elapsed = time;
				enabled = false;
			} else {
				elapsed -= time;
				Vector3 back = from;
				from = to;
				to = back;
			}
		}
		float t = elapsed / time;
		if (easeType == EaseType.easeOutElastic && t > 0 && t < 1) {
			t = (float) (Math.Pow (2, -10 * t) * Math.Sin ((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		}
		transform.localScale = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
