// Stand-in for UnityEngine.SceneManagement and AsyncOperation: scenes are builders registered with Engine in build order.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int scene, steps;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name => buildIndex >= 0 && buildIndex < Engine.scenes.Count ? Engine.scenes[buildIndex].name : null;
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.activeScene };
		public static void LoadScene (string sceneName) => LoadScene (Index (sceneName));
		public static void LoadScene (int sceneBuildIndex) {
			if (Valid (sceneBuildIndex)) Engine.pendingScene = sceneBuildIndex;
		}
		public static AsyncOperation LoadSceneAsync (string sceneName) => LoadSceneAsync (Index (sceneName));
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) {
			if (!Valid (sceneBuildIndex)) return null;
			var op = new AsyncOperation { scene = sceneBuildIndex };
			Engine.loads.Add (op);
			return op;
		}
		static int Index (string name) {
			int i = Engine.scenes.FindIndex (s => s.name == name || "Assets/Scenes/" + s.name + ".unity" == name);
			if (i < 0) Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return i == -1 ? -2 : i;
		}
		static bool Valid (int i) {
			if (i >= 0 && i < Engine.scenes.Count) return true;
			if (i != -2) Debug.LogError ("Cannot load scene: Invalid scene index (" + i + ").");
			return false;
		}
	}

	public static class SceneUtility
	{
		/// <summary>
		/// Each path is built as Assets/Scenes/ plus the scene's name, whatever folder the scene is
		/// in, and Index above matches only that form. Unity returns and accepts the scene's real
		/// path from the build settings.
		/// </summary>
		public static string GetScenePathByBuildIndex (int buildIndex) =>
			buildIndex >= 0 && buildIndex < Engine.scenes.Count ? "Assets/Scenes/" + Engine.scenes[buildIndex].name + ".unity" : "";
	}
}
