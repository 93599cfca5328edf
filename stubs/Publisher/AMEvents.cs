// Stand-in for the publisher SDK's app events and policy page (no SDK here): NewSceneEvent follows
// the engine's SceneManager.sceneLoaded. PauseEvent and ResumeEvent have no engine hook in the
// stand-in (the engine only sends OnApplicationPause to behaviours), so nothing raises them.
using System;
using UnityEngine.SceneManagement;

namespace AMEvents
{
	public static class AMEvents
	{
		static Action newScene;

		static AMEvents() { Hook(); }

		// Hooked again on each subscription: a fresh engine (Host.Reset) clears sceneLoaded.
		static void Hook()
		{
			SceneManager.sceneLoaded -= OnSceneLoaded;
			SceneManager.sceneLoaded += OnSceneLoaded;
		}

		static void OnSceneLoaded(Scene scene, LoadSceneMode mode) { newScene?.Invoke(); }

		public static event Action PauseEvent;
		public static event Action ResumeEvent;
		public static event Action NewSceneEvent
		{
			add { Hook(); newScene += value; }
			remove { newScene -= value; }
		}
	}

	public static class Policy
	{
		public static string GetPrivacyUrl() { return "https://example.com/privacy"; }
	}
}
