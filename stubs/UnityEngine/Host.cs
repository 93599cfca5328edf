// Stand-in for the Unity engine's player loop (no engine here). `Host` is the small class a host
// program or a test uses: set the scene list and the data folder, register resources, press keys,
// and step frames. Each frame: Start, FixedUpdate with trigger checks, Update, coroutines and
// Invoke, LateUpdate, end of frame, then pending Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
		class Invocation { public MonoBehaviour target; public string method; public float time; public float repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Seconds one frame lasts (before Time.timeScale).</summary>
		public static float FrameSeconds = 0.02f;
		/// <summary>The folder whose text files Resources.Load gives as TextAsset (the game's Resources folder).</summary>
		public static string ResourcesFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>Builds the objects of a scene when it loads (the engine's scene files are not written).</summary>
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		internal static string ActiveSceneName = "";
		internal static bool quitRequested;

		/// <summary>Clears every object, resource, saved value in memory and timer: a fresh engine.</summary>
		public static void Reset(string dataFolder = null)
		{
			foreach (var g in objects.ToList()) if (!g.destroyed) g.DestroyNow();
			objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); invokes.Clear();
			SceneBuilders.Clear();
			Resources.registry.Clear();
			AssetBundle.UnloadAllAssetBundles(true);
			SceneManagement.SceneManager.Reset();
			Time.Reset();
			Physics.Reset();
			Input.Reset();
			AudioListener.pause = false;
			quitRequested = false;
			Application.ClearHandlers();
			ActiveSceneName = "";
			if (dataFolder != null) Application.persistentDataPath = dataFolder;
			PlayerPrefs.Reload();
		}

		public static void SetScenes(params string[] names) { SceneManagement.SceneManager.SetBuildScenes(names); }
		public static void SetDataFolder(string folder) { Application.persistentDataPath = folder; PlayerPrefs.Reload(); }
		/// <summary>Registers an asset under a Resources path; a GameObject becomes a prefab (not in the scene).</summary>
		public static void RegisterResource(string path, Object asset)
		{
			if (asset is GameObject go) MakePrefab(go);
			Resources.registry[path] = asset;
		}
		public static void MakePrefab(GameObject go)
		{
			foreach (var g in Hierarchy(go).Where(g => g.activeInHierarchy).ToList()) g.OnBecameInactive();
			go.isAsset = true;
			foreach (var g in Hierarchy(go)) objects.Remove(g);
		}
		public static void PressKey(KeyCode key) { Input.Press(key); }
		public static void ReleaseKey(KeyCode key) { Input.Release(key); }
		public static bool QuitRequested { get { return quitRequested; } }

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }
		public static void RunSeconds(float seconds) { Step(Mathf.CeilToInt(seconds / FrameSeconds) + 1); }
		/// <summary>Steps until the condition holds or maxFrames ran; tells whether it holds.</summary>
		public static bool StepUntil(Func<bool> condition, int maxFrames = 10000)
		{
			for (int i = 0; i < maxFrames && !condition(); i++) Frame();
			return condition();
		}

		static void Frame()
		{
			Time.BeginFrame(FrameSeconds);
			RunStarts();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f && Time.timeScale > 0)
			{
				Time.BeginFixed();
				foreach (var b in Live()) Call(b, "FixedUpdate");
				Physics.Step();
				RunRoutines(Coroutine.Phase.Fixed);
				Time.EndFixed();
			}
			Input.BeginFrame();
			foreach (var b in Live()) Call(b, "Update");
			RunRoutines(Coroutine.Phase.Update);
			RunInvokes();
			SceneManagement.SceneManager.Step();
			foreach (var b in Live()) Call(b, "LateUpdate");
			RunRoutines(Coroutine.Phase.EndOfFrame);
			Input.EndFrame();
			RunDestroys();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (var b in behaviours.ToArray())
				if (!b.destroyed && b.startCalled && b.enabled && b.gameObject.activeInHierarchy) yield return b;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var todo = behaviours.Where(b => !b.startCalled && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToList();
				if (todo.Count == 0) return;
				foreach (var b in todo)
				{
					if (b.startCalled || b.destroyed || !b.isActiveAndEnabled) continue;
					b.startCalled = true;
					var r = Invoke(b, "Start", null);
					if (r is IEnumerator e) b.StartCoroutine(e);
				}
			}
		}

		static void RunRoutines(Coroutine.Phase phase)
		{
			foreach (var b in behaviours.ToArray())
				foreach (var co in b.routines.ToArray())
					if (co.Ready(phase)) co.Step();
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				if (Time.time + 1e-5f < inv.time || !invokes.Contains(inv)) continue;
				if (inv.repeat > 0) inv.time += inv.repeat; else invokes.Remove(inv);
				Call(inv.target, inv.method);
			}
		}

		static void RunDestroys()
		{
			foreach (var p in pendingDestroy.ToArray())
				if (p.time <= Time.time + 1e-5f) { pendingDestroy.Remove(p); p.obj.DestroyNow(); }
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (obj is GameObject go && go.isAsset) { go.DestroyNow(); return; }
			pendingDestroy.Add((obj, Time.time + delay));
		}
		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, time = Time.time + Math.Max(time, 0f), repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method) { invokes.RemoveAll(i => i.target == target && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour target, string method) { return invokes.Any(i => i.target == target && (method == null || i.method == method)); }

		internal static void AddObject(GameObject go) { objects.Add(go); }
		internal static void RemoveObject(GameObject go) { objects.Remove(go); }
		internal static void Register(MonoBehaviour b) { if (!behaviours.Contains(b)) behaviours.Add(b); }
		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToArray(); }
		internal static IEnumerable<GameObject> Roots() { return LiveObjects().Where(g => g.transform.parent == null); }

		/// <summary>The object and all objects below it, depth first.</summary>
		internal static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (var c in go.transform.children.ToArray())
				foreach (var g in Hierarchy(c.gameObject)) yield return g;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			methods[(type, name)] = m;
			return m;
		}

		/// <summary>Calls a message by name as the engine does; tells whether the target has it.</summary>
		internal static bool Call(MonoBehaviour target, string name, object arg = null)
		{
			var m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			var r = Invoke(target, name, arg);
			if (r is IEnumerator e && name != "Start" && target.gameObject.activeInHierarchy) target.StartCoroutine(e);
			return true;
		}

		static object Invoke(MonoBehaviour target, string name, object arg)
		{
			var m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
				return null;
			}
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, Fixed, EndOfFrame }
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator Root;
		internal string methodName;
		object waitFor;
		float waitUntil;
		int lastFrame = -1;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Root = routine; stack.Push(routine); }

		internal void Stop() { done = true; owner.routines.Remove(this); }

		internal bool Ready(Phase phase)
		{
			if (done) return false;
			switch (waitFor)
			{
				case WaitForFixedUpdate _: return phase == Phase.Fixed;
				case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
			}
			if (phase != Phase.Update || lastFrame == Time.frameCount) return false;
			switch (waitFor)
			{
				case WaitForSeconds _: return Time.time + 1e-5f >= waitUntil;
				case WaitForSecondsRealtime _: return Time.realtimeSinceStartup + 1e-5f >= waitUntil;
				case Coroutine c: return c.done;
				case AsyncOperation a: return a.isDone;
				case CustomYieldInstruction y: return !y.keepWaiting;
				default: return true;
			}
		}

		internal void Step()
		{
			lastFrame = Time.frameCount;
			while (!done)
			{
				var top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				var cur = top.Current;
				if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { stack.Push(nested); continue; }
				waitFor = cur;
				if (cur is WaitForSeconds w) waitUntil = Time.time + w.seconds;
				else if (cur is WaitForSecondsRealtime wr) waitUntil = Time.realtimeSinceStartup + wr.waitTime;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting { get { return false; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;
		internal void Complete() { progress = 1f; isDone = true; completed?.Invoke(this); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get; private set; }
		public static float fixedUnscaledTime { get { return fixedTime; } }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get; private set; }
		public static float maximumDeltaTime { get; set; } = 0.3333f;
		static float levelLoadTime;
		static float savedDelta;

		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = realtimeSinceStartup = levelLoadTime = 0; timeScale = 1; frameCount = 0; fixedDeltaTime = 0.02f; }
		internal static void BeginFrame(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			unscaledTime += step;
			realtimeSinceStartup += step;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void BeginFixed() { savedDelta = deltaTime; deltaTime = fixedDeltaTime; fixedTime += fixedDeltaTime; }
		internal static void EndFixed() { deltaTime = savedDelta; }
		internal static void LevelLoaded() { levelLoadTime = time; }
	}
}
