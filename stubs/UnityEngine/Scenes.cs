// Stand-in for Unity's scene loading (no engine here): a list of the build's scene names set by the
// host; loading destroys every object not kept by DontDestroyOnLoad, makes the scene active, lets the
// host build its objects (Host.SceneBuilders) and raises sceneLoaded. Scenes themselves are not written.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string sceneName;
		internal Scene(string name) { sceneName = name ?? ""; }
		public string name { get { return sceneName; } }
		public int buildIndex { get { return SceneManager.IndexOf(sceneName); } }
		public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
		public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
		public override bool Equals(object o) { return o is Scene s && s == this; }
		public override int GetHashCode() { return sceneName.GetHashCode(); }
	}

	public static class SceneManager
	{
		static readonly List<string> buildScenes = new List<string>();
		internal static readonly List<string> loaded = new List<string>();
		class Pending { public AsyncOperation op; public string name; public LoadSceneMode mode; }
		static readonly List<Pending> pending = new List<Pending>();

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		internal static void SetBuildScenes(string[] names) { buildScenes.Clear(); buildScenes.AddRange(names); }
		internal static void Reset() { loaded.Clear(); pending.Clear(); sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
		internal static int IndexOf(string name) { return buildScenes.FindIndex(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase)); }

		static string Resolve(string name)
		{
			int i = IndexOf(name);
			if (i < 0 && AssetBundle.FindScene(name) is string bundled) return bundled;
			if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i < 0 ? null : buildScenes[i];
		}
		static string Resolve(int index)
		{
			if (index >= 0 && index < buildScenes.Count) return buildScenes[index];
			Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
			return null;
		}

		public static Scene GetActiveScene() { return new Scene(Host.ActiveSceneName); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex) { string name = Resolve(sceneBuildIndex); if (name != null) LoadScene(name, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			string name = Resolve(sceneName);
			if (name == null) return;
			var op = new AsyncOperation();
			pending.Add(new Pending { op = op, name = name, mode = mode });
			op.progress = 0.9f;
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			string name = Resolve(sceneName);
			if (name == null) return null;
			var op = new AsyncOperation();
			pending.Add(new Pending { op = op, name = name, mode = mode });
			return op;
		}

		/// <summary>Advances loading once a frame: progress to 0.9, then activation when allowed.</summary>
		internal static void Step()
		{
			foreach (var p in pending.ToArray())
			{
				if (p.op.progress < 0.9f) { p.op.progress = Mathf.Min(0.9f, p.op.progress + 0.3f); continue; }
				if (!p.op.allowSceneActivation) continue;
				pending.Remove(p);
				Activate(p.name, p.mode);
				p.op.Complete();
			}
		}

		static void Activate(string name, LoadSceneMode mode)
		{
			var old = GetActiveScene();
			if (mode == LoadSceneMode.Single)
			{
				foreach (var g in Host.Roots().Where(g => !g.keepOnLoad).ToList()) g.DestroyNow();
				foreach (var s in loaded.ToList()) { loaded.Remove(s); sceneUnloaded?.Invoke(new Scene(s)); }
				Host.ActiveSceneName = name;
				Time.LevelLoaded();
			}
			loaded.Add(name);
			string active = Host.ActiveSceneName;
			Host.ActiveSceneName = name;
			if (Host.SceneBuilders.TryGetValue(name, out var build)) build();
			if (mode == LoadSceneMode.Additive) Host.ActiveSceneName = active;
			Debug.Log("[Scene] loaded " + name);
			if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, GetActiveScene());
			sceneLoaded?.Invoke(new Scene(name), mode);
		}
	}
}
