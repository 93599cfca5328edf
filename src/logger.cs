using UnityEngine;
using UnityEngine.UI;

public class logger : MonoBehaviour {
	Text t;

	void Awake(){
		t = GetComponent<Text> ();
		Application.logMessageReceived += Application_logMessageReceived;
	}

	void OnDestroy(){
		Application.logMessageReceived -= Application_logMessageReceived;
	}

	void Application_logMessageReceived (string condition, string stackTrace, LogType type)
	{
		t.text += "[" + Time.realtimeSinceStartup +"]" + "[" + type + "]" + ": " + condition + "\n";
	}

	public void Clear(){
		t.text = string.Empty;
	}
}
