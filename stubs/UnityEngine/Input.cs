// Plain stand-in for Unity's Input: keys pressed by the host for the next frame.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKey(KeyCode key) {
			return down.Contains(key);
		}

		internal static void Press(KeyCode key) {
			pending.Add(key);
		}

		internal static void BeginFrame() {
			down.Clear();
			down.UnionWith(pending);
			pending.Clear();
		}

		internal static void EndFrame() {
			down.Clear();
		}
	}
}
