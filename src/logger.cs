/*
 * Mirrors every Unity log message into the attached Text, prefixed with seconds since startup and
 * the log type, for example "[1.5][Log]: done".
 */
using UnityEngine;
using UnityEngine.UI;

public class logger : MonoBehaviour {
	Text text;

	void Awake(){
		text = GetComponent<Text> ();
		Application.logMessageReceived += Application_logMessageReceived;
	}

	/// <summary>
	/// Unsubscribing stops the static event from calling into a destroyed component.
	/// </summary>
	void OnDestroy(){
		Application.logMessageReceived -= Application_logMessageReceived;
	}

	void Application_logMessageReceived (string condition, string stackTrace, LogType type)
	{
		text.text += "[" + Time.realtimeSinceStartup +"]" + "[" + type + "]" + ": " + condition + "\n";
	}

	public void Clear(){
		text.text = string.Empty;
	}
}
