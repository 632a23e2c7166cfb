// The host side of the engine stand-in: what Unity itself does for the game. Tests, the example and hand
// runs use it to register scene builders, run frames and seconds, and tap, press, drag or key objects as
// NGUI's UICamera sends OnPress, OnClick and OnDrag.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class EngineHost {
		// Settings, from environment variables with defaults on this machine (see the README).
		public static string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "naval-battle");
		public static SystemLanguage systemLanguage = Enum.TryParse(Environment.GetEnvironmentVariable("GAME_SYSTEM_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English;
		public static string deviceId = Environment.GetEnvironmentVariable("GAME_DEVICE_ID") ?? Environment.MachineName.ToLowerInvariant() + "-device";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly Dictionary<string, string> hosts = ParseHosts(Environment.GetEnvironmentVariable("GAME_HOSTS") ??
			"game-leaderboard.example=127.0.0.1:8412");

		static Dictionary<string, string> ParseHosts(string setting) {
			Dictionary<string, string> map = new Dictionary<string, string>();
			foreach (string entry in (setting ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries)) {
				string[] pair = entry.Split('=', 2);
				if (pair.Length == 2) map[pair[0].Trim()] = pair[1].Trim();
			}
			return map;
		}

		// What the game asked of the device, recorded.
		public static readonly List<string> openedUrls = new List<string>();
		public static readonly List<string> androidCalls = new List<string>();

		// Destroys every object, forgets coroutines, builders and the clock, and clears the PlayerPrefs.
		public static void Reset() {
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			openedUrls.Clear();
			androidCalls.Clear();
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void RegisterScene(string name, Action builder) {
			Engine.sceneBuilders[name] = builder;
		}

		// Loads a scene at once, as the player does with the first scene of the build, and runs its first
		// frame.
		public static void LoadScene(string name) {
			Engine.pendingScene = name;
			Engine.LoadPendingScene();
			Frame();
		}

		public static string ActiveScene {
			get { return Engine.activeScene; }
		}

		public static void Frame(int count = 1) {
			for (int i = 0; i < count; i++) Engine.Frame();
		}

		public static void Run(float seconds) {
			float end = Time.time + seconds;
			while (Time.time < end) Engine.Frame();
		}

		// Runs frames until the condition holds or the real time runs out; says whether it held.
		public static bool RunUntil(Func<bool> condition, float realSeconds = 10f) {
			float end = Time.realtimeSinceStartup + realSeconds;
			while (!condition()) {
				if (Time.realtimeSinceStartup > end) return false;
				Engine.Frame();
				System.Threading.Thread.Sleep(1);
			}
			return true;
		}

		public static void Press(GameObject go, bool pressed) {
			Send(go, "OnPress", pressed);
		}

		// A tap: press, release, click.
		public static void Tap(GameObject go) {
			Press(go, true);
			Press(go, false);
			Send(go, "OnClick", null);
		}

		public static void Tap(Component c) {
			Tap(c.gameObject);
		}

		// A drag: press, then the delta in steps with a frame between each, then release.
		public static void Drag(GameObject go, Vector2 delta, int steps = 4) {
			Press(go, true);
			Send(go, "OnDragStart", null);
			for (int i = 0; i < steps; i++) {
				Send(go, "OnDrag", delta * (1f / steps));
				Frame();
			}
			Send(go, "OnDragEnd", null);
			Press(go, false);
		}

		// A key pressed during the next frame, which runs.
		public static void Key(KeyCode key) {
			Input.Press(key);
			Frame();
		}

		static void Send(GameObject go, string message, object value) {
			if (go == null || !go.activeInHierarchy) return;
			go.SendMessage(message, value);
		}
	}
}
