// A plain stand-in for LeanTween's static LeanTween class.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tweens on GameObjects. They run on the engine's simulated clock, moved on each frame by a
/// hidden runner object kept across scene loads.
/// </summary>
public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenRunner runner;

	/// <summary>Makes the runner if there is none; when the old one was destroyed (an engine reset) its tweens go with it.</summary>
	static void EnsureRunner() {
		if (runner != null)
			return;
		tweens.Clear();
		GameObject go = new GameObject("~LeanTween");
		UnityEngine.Object.DontDestroyOnLoad(go);
		runner = go.AddComponent<LeanTweenRunner>();
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, float time) {
		EnsureRunner();
		LTDescr d = new LTDescr(gameObject, kind, time);
		tweens.Add(d);
		return d;
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, float to, float time) {
		LTDescr d = Add(gameObject, kind, time);
		d.toF = to;
		return d;
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, Vector3 to, float time) {
		LTDescr d = Add(gameObject, kind, time);
		d.to = to;
		return d;
	}

	/// <summary>Stops every tween on the object where it is; their end actions are not called.</summary>
	public static void cancel(GameObject gameObject) {
		if (runner == null) {
			tweens.Clear();
			return;
		}
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if (ReferenceEquals(tweens[i].target, gameObject)) {
				tweens[i].done = true;
				tweens.RemoveAt(i);
			}
		}
	}

	/// <summary>Whether a tween on the object is running or waiting out its delay.</summary>
	public static bool isTweening(GameObject gameObject) {
		if (runner == null) {
			tweens.Clear();
			return false;
		}
		for (int i = 0; i < tweens.Count; i++) {
			if (ReferenceEquals(tweens[i].target, gameObject) && !tweens[i].done)
				return true;
		}
		return false;
	}

	/// <summary>Calls callOnUpdate with values going from 'from' to 'to'.</summary>
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		LTDescr d = Add(gameObject, LTDescr.Kind.Value, to, time);
		d.fromF = from;
		d.onValue = callOnUpdate;
		return d;
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, LTDescr.Kind.Scale, to, time);
	}

	public static LTDescr scaleY(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.ScaleY, to, time);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, LTDescr.Kind.Move, to, time);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveX, to, time);
	}

	public static LTDescr moveZ(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveZ, to, time);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveLocal, to, time);
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveLocalX, to, time);
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveLocalY, to, time);
	}

	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) {
		return Add(gameObject, LTDescr.Kind.MoveLocalZ, to, time);
	}

	/// <summary>Turns the local Euler angles to 'to', each the short way round.</summary>
	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, LTDescr.Kind.RotateLocal, to, time);
	}

	/// <summary>
	/// One frame for every tween, in the order they were made. Tweens made during the step wait for
	/// the next frame; tweens cancelled during it are skipped; a tween whose object is gone is dropped.
	/// </summary>
	internal static void Step(LeanTweenRunner caller, float dt) {
		if (!ReferenceEquals(caller, runner))
			return;
		LTDescr[] now = tweens.ToArray();
		Exception failure = null;
		for (int i = 0; i < now.Length; i++) {
			LTDescr d = now[i];
			if (d.done)
				continue;
			if (d.target == null) {
				d.done = true;
				tweens.Remove(d);
				continue;
			}
			try {
				if (!d.Advance(dt))
					continue;
				d.done = true;
				tweens.Remove(d);
				if (d.onComplete != null)
					d.onComplete();
			}
			catch (Exception e) {
				// A tween whose callback fails is dropped; the others still run and the first failure is rethrown after them.
				d.done = true;
				tweens.Remove(d);
				if (failure == null)
					failure = e;
			}
		}
		if (failure != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
	}
}

/// <summary>The hidden object that moves LeanTween's tweens on each frame.</summary>
internal sealed class LeanTweenRunner : MonoBehaviour {
	void Update() {
		LeanTween.Step(this, Time.deltaTime);
	}
}
