// Plain stand-in for Unity's SceneManager: a load destroys what is not kept and runs the host's builder
// for that scene at the end of the frame.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.pendingScene = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.activeScene };
		}
	}
}
