// Plain stand-in for Unity's Time: a simulated clock advanced by each frame, and the real clock.
using System.Diagnostics;

namespace UnityEngine {
	public static class Time {
		static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static float frameLength = 1f / 60f;

		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }

		public static float realtimeSinceStartup {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		internal static void Advance() {
			frameCount++;
			unscaledDeltaTime = frameLength;
			// Each frame lasts frameLength here, not the measured time as in Unity, so deltaTime
			// is fixed.
			deltaTime = frameLength * timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
		}

		internal static void Reset() {
			time = 0f;
			unscaledTime = 0f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
