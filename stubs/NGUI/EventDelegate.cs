// Stand-in for the NGUI-style UI kit used by the older screens (no such kit here): EventDelegate,
// a method of a MonoBehaviour named by string (as the inspector stores it), called by reflection,
// and RealTime, the kit's clock that ignores Time.timeScale.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public bool Execute()
	{
		if (!target || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo method = null;
		for (System.Type t = target.GetType(); t != null && method == null; t = t.BaseType)
			foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == methodName && m.GetParameters().Length == 0) { method = m; break; }
		if (method == null)
		{
			Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
			return false;
		}
		try { method.Invoke(target, null); }
		catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null) list[i].Execute();
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
