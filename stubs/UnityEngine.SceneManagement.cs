// Stand-in for UnityEngine.SceneManagement: plain, runs the game's code without Unity (scenes are the builders host/ registers).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		/// <summary>
		/// Ignored here, because the load still completes on the next frame; Unity holds the load
		/// at progress 0.9 until this becomes true.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		int handle;
		internal Scene(int index) { handle = EngineHost.loaded.Contains(index) ? index + 1 : 0; }
		public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
		public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
		public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		// Every scene operation takes effect at the start of the next frame.
		static AsyncOperation Queue(System.Action act)
		{
			var op = new AsyncOperation();
			EngineHost.sceneOps.Enqueue(() => { act(); op.progress = 1; op.isDone = true; });
			return op;
		}
		public static void LoadScene(int sceneBuildIndex) { Queue(() => EngineHost.LoadNow(sceneBuildIndex, false)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return Queue(() => EngineHost.LoadNow(sceneBuildIndex, mode == LoadSceneMode.Additive)); }
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return Queue(() => EngineHost.UnloadNow(sceneBuildIndex)); }
		public static Scene GetActiveScene() { return new Scene(EngineHost.activeScene); }
		public static Scene GetSceneByBuildIndex(int buildIndex) { return new Scene(buildIndex); }
	}
}
