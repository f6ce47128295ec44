// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end of the frame,
// in the World (World.cs).
namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode { Single }

	public static class SceneManager {
		public static void LoadScene (string sceneName) { World.pending = sceneName; }

		public static void LoadScene (string sceneName, LoadSceneMode mode) { World.pending = sceneName; }

		public static void LoadScene (int sceneBuildIndex) { World.pending = sceneBuildIndex; }
	}
}
