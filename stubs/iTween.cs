// Stand-in for the iTween plug-in: MoveTo and ScaleTo in scaled time with delay, easeInSine, islocal and
// oncomplete on oncompletetarget; Stop. Each tween is a component on the object it moves.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeInSine }

	bool scale, local, running;
	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] keysAndValues) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < keysAndValues.Length; i += 2)
			hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	// Ends every tween on the object, without its oncomplete.
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>())
			target.RemoveComponent(tween);
	}

	static void Launch(GameObject target, Hashtable args, bool scale) {
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.scale == scale)
				target.RemoveComponent(old);
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.local = args["islocal"] is bool islocal && islocal;
		tween.args = args;
	}

	float Number(string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value {
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (scale)
				transform.localScale = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay)
			return;
		if (!running) {
			running = true;
			from = Value;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float t = Math.Min(1, time > 0 ? (elapsed - delay) / time : 1);
		// Any easetype argument is ignored and every tween eases in along 1 − cos(t·π/2). iTween
		// itself reads easetype and defaults to easeOutExpo.
		Value = from + (to - from) * (1 - (float)Math.Cos(t * Math.PI / 2));
		if (t < 1)
			return;
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		gameObject.RemoveComponent(this);
		if (args["oncomplete"] is string oncomplete)
			target.SendMessage(oncomplete);
	}
}
