// Plain stand-in for Unity's message dispatch: methods such as Awake or OnClick found by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	static class Messages {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		public static MethodInfo Find(Type type, string name, int argCount) {
			var key = (type, name, argCount);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == argCount || (argCount == 1 && n == 0)) {
						found = m;
						if (n == argCount) break;
					}
				}
			}
			cache[key] = found;
			return found;
		}

		// Calls the message on the component; a method returning IEnumerator starts as a coroutine.
		public static object Call(Component c, string name, object[] args) {
			MethodInfo m = Find(c.GetType(), name, args.Length);
			// A method that is not found gives null silently here, while Unity's SendMessage, with
			// its default RequireReceiver option, logs an error when nothing receives the message.
			if (m == null) return null;
			object[] callArgs = m.GetParameters().Length == 0 ? new object[0] : args;
			try {
				return m.Invoke(c, callArgs);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static void Send(Component c, string name, object value) {
			object[] args = value == null ? new object[0] : new object[] { value };
			object result = Call(c, name, args);
			if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
		}

		public static bool Has(Component c, string name) {
			return Find(c.GetType(), name, 0) != null;
		}
	}
}
