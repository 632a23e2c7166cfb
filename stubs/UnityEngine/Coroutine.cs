// Plain stand-in for Unity's coroutines and yield instructions, run on the simulated clock.
using System.Collections;

namespace UnityEngine {
	public class YieldInstruction {
	}

	public sealed class Coroutine : YieldInstruction {
		internal enum Phase { FixedUpdate, Update, EndOfFrame }

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool stopped;
		internal bool finished;
		internal int lastStepFrame;
		object waitingOn;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Done {
			get { return stopped || finished; }
		}

		internal bool Ready(Phase phase) {
			object w = waitingOn;
			if (w is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (phase != Phase.Update) return false;
			if (w is WaitForSeconds) return Time.time >= resumeAt;
			if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= resumeAt;
			if (w is Coroutine inner) return inner.Done;
			if (w is CustomYieldInstruction custom) return !custom.keepWaiting;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		internal void Step() {
			lastStepFrame = Time.frameCount;
			if (Done) return;
			if (!routine.MoveNext()) {
				finished = true;
				return;
			}
			object y = routine.Current;
			if (y is IEnumerator nested && !(y is CustomYieldInstruction)) y = owner.StartCoroutine(nested);
			waitingOn = y;
			if (y is WaitForSeconds s) resumeAt = Time.time + s.seconds;
			if (y is WaitForSecondsRealtime r) resumeAt = Time.realtimeSinceStartup + r.seconds;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForSecondsRealtime : YieldInstruction {
		internal readonly float seconds;

		public WaitForSecondsRealtime(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }

		public object Current {
			get { return null; }
		}

		public bool MoveNext() {
			return keepWaiting;
		}

		public void Reset() {
		}
	}

	public class AsyncOperation : YieldInstruction {
		internal bool done;

		public bool isDone {
			get { return done; }
		}

		/// <summary>
		/// This only jumps from 0 to 1 once done, while Unity's progress rises step by step as the
		/// operation runs.
		/// </summary>
		public float progress {
			get { return done ? 1f : 0f; }
		}
	}
}
