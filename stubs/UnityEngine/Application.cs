// Plain stand-in for Unity's Application, Screen and SystemInfo: values come from the host's settings.
using System;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static SystemLanguage systemLanguage {
			get { return EngineHost.systemLanguage; }
		}

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(EngineHost.dataPath);
				return EngineHost.dataPath;
			}
		}

		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		/// <summary>
		/// Always false here; Unity's isEditor is true when the game runs inside the editor.
		/// </summary>
		public static bool isEditor {
			get { return false; }
		}

		public static bool isMobilePlatform {
			get { return false; }
		}

		public static string productName = "Naval Battle";
		public static string identifier = "com.example.navalbattle";
		public static string version = "1.0";

		public static NetworkReachability internetReachability {
			get { return EngineHost.internetReachability; }
		}

		public static void OpenURL(string url) {
			EngineHost.openedUrls.Add(url);
			Debug.Log("OpenURL " + url);
		}

		public static void LoadLevel(string name) {
			SceneManagement.SceneManager.LoadScene(name);
		}

		/// <summary>
		/// This only logs here and the process keeps running; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() {
			Debug.Log("Application.Quit");
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier {
			get { return EngineHost.deviceId; }
		}
	}
}
