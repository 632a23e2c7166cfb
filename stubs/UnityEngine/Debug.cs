// Plain stand-in for Unity's Debug: messages go to the standard error stream.
using System;

namespace UnityEngine {
	public static class Debug {
		public static bool quiet = Environment.GetEnvironmentVariable("GAME_LOG") == "0";

		public static void Log(object message) {
			Write("", message);
		}

		/// <summary>
		/// The context argument is ignored here; Unity uses it to point the message at that object
		/// in the editor.
		/// </summary>
		public static void Log(object message, Object context) {
			Write("", message);
		}

		public static void LogWarning(object message) {
			Write("warning: ", message);
		}

		public static void LogWarning(object message, Object context) {
			Write("warning: ", message);
		}

		public static void LogError(object message) {
			Write("error: ", message);
		}

		public static void LogError(object message, Object context) {
			Write("error: ", message);
		}

		public static void LogException(Exception e) {
			Write("exception: ", e);
		}

		static void Write(string kind, object message) {
			if (!quiet) Console.Error.WriteLine("[unity] " + kind + message);
		}
	}
}
