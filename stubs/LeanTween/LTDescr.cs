// A plain stand-in for LeanTween's LTDescr (one running tween and its settings).
using System;
using UnityEngine;

/// <summary>
/// One tween: a target GameObject, a duration, a delay, an ease and what to call at the end.
/// The setters return the same tween so calls chain.
/// </summary>
public class LTDescr {
	internal enum Kind {
		Value,
		Scale,
		ScaleY,
		Move,
		MoveX,
		MoveZ,
		MoveLocal,
		MoveLocalX,
		MoveLocalY,
		MoveLocalZ,
		RotateLocal
	}

	internal readonly GameObject target;
	internal readonly Kind kind;
	internal readonly float time;
	internal float delay;
	internal float passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;
	internal Action<float> onValue;
	internal bool started;
	internal bool done;

	// The scalar tweens (value and the single-axis ones) use fromF and toF; the others use from and to.
	internal float fromF;
	internal float toF;
	internal Vector3 from;
	internal Vector3 to;

	internal LTDescr(GameObject target, Kind kind, float time) {
		this.target = target;
		this.kind = kind;
		this.time = time;
	}

	public LTDescr setEase(LeanTweenType easeType) {
		ease = easeType;
		return this;
	}

	/// <summary>Seconds of the simulated clock to wait before the tween starts.</summary>
	public LTDescr setDelay(float delay) {
		this.delay = delay;
		return this;
	}

	/// <summary>Called once when the tween reaches its end (not when it is cancelled).</summary>
	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>
	/// Advances the tween by dt seconds. Returns true once it has finished. The start value of a
	/// transform tween is read when its delay has run out, so tweens queued with delays chain.
	/// </summary>
	internal bool Advance(float dt) {
		if (!started) {
			delay -= dt;
			if (delay > 0f)
				return false;
			dt = -delay;
			delay = 0f;
			Begin();
			started = true;
		}
		passed += dt;
		float ratio = time <= 0f ? 1f : passed / time;
		if (ratio >= 1f) {
			Apply(LeanTweenEase.Evaluate(ease, 1f));
			return true;
		}
		Apply(LeanTweenEase.Evaluate(ease, ratio));
		return false;
	}

	void Begin() {
		Transform t = target.transform;
		switch (kind) {
		case Kind.Scale:
			from = t.localScale;
			break;
		case Kind.ScaleY:
			fromF = t.localScale.y;
			break;
		case Kind.Move:
			from = t.position;
			break;
		case Kind.MoveX:
			fromF = t.position.x;
			break;
		case Kind.MoveZ:
			fromF = t.position.z;
			break;
		case Kind.MoveLocal:
			from = t.localPosition;
			break;
		case Kind.MoveLocalX:
			fromF = t.localPosition.x;
			break;
		case Kind.MoveLocalY:
			fromF = t.localPosition.y;
			break;
		case Kind.MoveLocalZ:
			fromF = t.localPosition.z;
			break;
		case Kind.RotateLocal:
			// Each angle turns the short way round to the one asked for.
			from = t.localEulerAngles;
			to = new Vector3(from.x + ShortTurn(from.x, to.x), from.y + ShortTurn(from.y, to.y), from.z + ShortTurn(from.z, to.z));
			break;
		}
	}

	static float ShortTurn(float fromDeg, float toDeg) {
		float d = (toDeg - fromDeg) % 360f;
		if (d > 180f)
			d -= 360f;
		else if (d <= -180f)
			d += 360f;
		return d;
	}

	static float Mix(float a, float b, float k) {
		return a + (b - a) * k;
	}

	static Vector3 Mix(Vector3 a, Vector3 b, float k) {
		return new Vector3(Mix(a.x, b.x, k), Mix(a.y, b.y, k), Mix(a.z, b.z, k));
	}

	void Apply(float k) {
		if (kind == Kind.Value) {
			if (onValue != null)
				onValue(Mix(fromF, toF, k));
			return;
		}
		Transform t = target.transform;
		Vector3 v;
		switch (kind) {
		case Kind.Scale:
			t.localScale = Mix(from, to, k);
			break;
		case Kind.ScaleY:
			v = t.localScale;
			t.localScale = new Vector3(v.x, Mix(fromF, toF, k), v.z);
			break;
		case Kind.Move:
			t.position = Mix(from, to, k);
			break;
		case Kind.MoveX:
			v = t.position;
			t.position = new Vector3(Mix(fromF, toF, k), v.y, v.z);
			break;
		case Kind.MoveZ:
			v = t.position;
			t.position = new Vector3(v.x, v.y, Mix(fromF, toF, k));
			break;
		case Kind.MoveLocal:
			t.localPosition = Mix(from, to, k);
			break;
		case Kind.MoveLocalX:
			v = t.localPosition;
			t.localPosition = new Vector3(Mix(fromF, toF, k), v.y, v.z);
			break;
		case Kind.MoveLocalY:
			v = t.localPosition;
			t.localPosition = new Vector3(v.x, Mix(fromF, toF, k), v.z);
			break;
		case Kind.MoveLocalZ:
			v = t.localPosition;
			t.localPosition = new Vector3(v.x, v.y, Mix(fromF, toF, k));
			break;
		case Kind.RotateLocal:
			t.localEulerAngles = Mix(from, to, k);
			break;
		}
	}
}
