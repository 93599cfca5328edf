using System.Collections.Generic;

public static class EventAgregator
{
	private static readonly Dictionary<string, List<System.Delegate>> listeners = new Dictionary<string, List<System.Delegate>>();

	public static void AddListener(string key, EventHandler handler)
	{
		Add(key, handler);
	}

	public static void AddListener(string key, EventHandlerArg handler)
	{
		Add(key, handler);
	}

	public static void RemoveListener(string key, EventHandler handler)
	{
		Remove(key, handler);
	}

	public static void RemoveListener(string key, EventHandlerArg handler)
	{
		Remove(key, handler);
	}

	public static void Invoke(string key)
	{
		Invoke(key, null);
	}

	// Обработчики без аргумента вызываются и при событии с аргументом, и наоборот (с null)
	public static void Invoke(string key, object arg)
	{
		List<System.Delegate> list;
		if (key == null || !listeners.TryGetValue(key, out list) || list.Count == 0)
			return;
		foreach (System.Delegate handler in list.ToArray())
		{
			if (handler is EventHandler)
				((EventHandler)handler)();
			else
				((EventHandlerArg)handler)(arg);
		}
	}

	private static void Add(string key, System.Delegate handler)
	{
		if (key == null || handler == null)
			return;
		List<System.Delegate> list;
		if (!listeners.TryGetValue(key, out list))
		{
			list = new List<System.Delegate>();
			listeners[key] = list;
		}
		list.Add(handler);
	}

	private static void Remove(string key, System.Delegate handler)
	{
		List<System.Delegate> list;
		if (key == null || handler == null || !listeners.TryGetValue(key, out list))
			return;
		int index = list.FindIndex(d => d.Equals(handler));
		if (index >= 0)
			list.RemoveAt(index);
	}
}
