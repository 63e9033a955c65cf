// Stand-in for the iTween library (outside code that no registry serves): MoveTo slides the
// target's x linearly to args "x" over args "time" seconds of frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	float fromX, toX, time, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.fromX = target.transform.position.x;
		tween.toX = Convert.ToSingle(args["x"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update() {
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		Vector3 position = transform.position;
		position.x = fromX + (toX - fromX) * elapsed / time;
		transform.position = position;
		if (elapsed >= time) {
			Destroy(this);
		}
	}
}
