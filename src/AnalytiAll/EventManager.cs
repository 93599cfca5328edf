using System.Collections.Generic;
using UnityEngine;

namespace AnalytiAll
{
	public static class EventManager
	{
		public static void LogEvent(string eventName, Dictionary<string, string> param)
		{
			string line = "[Analytics] " + eventName;
			if (param != null)
			{
				foreach (KeyValuePair<string, string> pair in param)
					line += " " + pair.Key + "=" + pair.Value;
			}
			Debug.Log(line);
		}
	}
}
