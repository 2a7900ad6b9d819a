// Stand-in for the iTween tweening library: each tween sets its end value once delay + time have
// passed, then sends oncomplete to oncompletetarget. Keys are read whatever their case.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies each tween's end state in one delayed step, then sends oncomplete.
/// </summary>
public class iTween {
	public static Hashtable Hash (params object [] args) {
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash [args [i]] = args [i + 1];
		return hash;
	}

	static float Get (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	static Vector3 Get (Hashtable args, Vector3 otherwise) {
		return new Vector3 (Get (args, "x", otherwise.x), Get (args, "y", otherwise.y), Get (args, "z", otherwise.z));
	}

	static void Tween (GameObject target, Hashtable args, Action end) {
		Loop.After (Get (args, "delay", 0) + Get (args, "time", 1), target.transform, () => {
			end ();
			if (args ["oncomplete"] is string message) ((args ["oncompletetarget"] as GameObject) ?? target).SendMessage (message);
		});
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		var angles = Get (args, target.transform.eulerAngles);
		Tween (target, args, () => target.transform.eulerAngles = angles);
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		Tween (target, args, () => {
			var graphic = target.GetComponent<Graphic> ();
			if (graphic != null) graphic.color.a = Get (args, "alpha", 0);
		});
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		var scale = Get (args, target.transform.localScale);
		Tween (target, args, () => target.transform.localScale = scale);
	}

	/// <summary>
	/// Ignores x, y and z, unlike iTween, which starts at the given scale and tweens back to this
	/// one.
	/// </summary>
	public static void ScaleFrom (GameObject target, Hashtable args) {
		var scale = target.transform.localScale;
		Tween (target, args, () => target.transform.localScale = scale);
	}
}
