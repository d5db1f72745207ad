// Stand-in for the Unity engine's scene manager: a load takes effect after the frame (see Engine).
using System;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			return Engine.activeScene;
		}

		public static void LoadScene (int sceneBuildIndex) {
			if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.build.Length) {
				Console.WriteLine ("scene with build index {0} is not in the build", sceneBuildIndex);
				return;
			}
			Engine.pendingScene = new Scene { buildIndex = sceneBuildIndex, name = Engine.build[sceneBuildIndex] };
		}

		public static void LoadScene (string sceneName) {
			// Only an exact name from the build list matches here; Unity also accepts a scene's
			// path.
			int index = Array.IndexOf (Engine.build, sceneName);
			if (index < 0) {
				Console.WriteLine ("scene {0} is not in the build", sceneName);
				return;
			}
			LoadScene (index);
		}
	}
}
