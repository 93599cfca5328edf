// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners.
// Invoke calls the listeners present when it starts; RemoveListener drops every entry with the
// same target and method, as the engine does. Runtime listeners are not serialized (not cloned).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] List<Delegate> calls;

		List<Delegate> Calls { get { return calls ?? (calls = new List<Delegate>()); } }
		internal void Add(Delegate call) { if (call != null) Calls.Add(call); }
		internal void Remove(Delegate call)
		{
			if (call != null) Calls.RemoveAll(d => d.Target == call.Target && d.Method == call.Method);
		}
		internal Delegate[] Snapshot() { return calls == null ? new Delegate[0] : calls.ToArray(); }

		public void RemoveAllListeners() { calls?.Clear(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (UnityAction d in Snapshot()) d(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> d in Snapshot()) d(arg0); }
	}
}
