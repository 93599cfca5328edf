/*
 * Shows the frame rate with its lowest and highest values in an IMGUI label. The label's position
 * and size are fractions of the screen's shorter side and are worked out once in Awake. A
 * coroutine refreshes the text while OnGUI draws it each GUI pass.
 */
using System.Collections;
using UnityEngine;

public class SimpleFpsCounter : MonoBehaviour
{
	public Rect InfoRect = new Rect(0.01f, 0.01f, 0.25f, 0.1f);
	public int Depth = -100;
	public float RefreshRate = 0.1f;
	public float FontSize = 32;
	public Color FontColor = Color.red;

	Rect infoRect;
	string label = string.Empty;
	int count = 0;
	int min = int.MaxValue;
	int max = int.MinValue;
    GUIStyle style = new GUIStyle();

//   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake
	void Awake ()
	{
		infoRect = ConvertRect(InfoRect);
		style.fontSize = (int)FontSize;
		style.normal.textColor = FontColor;
		style.fontStyle = FontStyle.Bold;
	}

	Rect ConvertRect(Rect relativeRect)
	{
		return new Rect(Convert(relativeRect.x), Convert(relativeRect.y), Convert(relativeRect.width), Convert(relativeRect.height));
	}

	/// <summary>
	/// Example: at 1920x1080 the shorter side is 1080, so the default x of 0.01 becomes 10.8 pixels
	/// and the width of 0.25 becomes 270.
	/// </summary>
	float Convert(float relative)
	{
		return relative * Mathf.Min(Screen.width, Screen.height);
	}

//  Start     //  Start     //  Start     //  Start     //  Start     //  Start     //  Start     //  Start     //  Start     //  Start
	IEnumerator Start ()
	{
		while (true)
		{
			// Sampling only at timeScale exactly 1 keeps slow motion and pauses out of the
			// readings.
			if (Time.timeScale == 1f)
			{
				yield return new WaitForSeconds(RefreshRate);
				// Uses the latest frame's deltaTime, not an average: 0.0167 seconds rounds to 60.
				count = Mathf.RoundToInt(1f / Time.deltaTime);
				// min and max cover the whole run and are never reset.
				min = Mathf.Min(count, min);
				max = Mathf.Max(count, max);
				label = "FPS: " + count + " (" + min + "-" + max + ")";
			}
			else
			{
			    label = "Pause";
			}

			// At timeScale 1 each loop waits twice, so with RefreshRate 0.1 the text updates about
			// every 0.2 seconds.
			yield return new WaitForSeconds(RefreshRate);
		}
	}

//  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI     //  OnGUI
	void OnGUI ()
	{
		// A lower GUI.depth draws on top, so -100 places the label above most other IMGUI content.
		GUI.depth = Depth;
		
		GUI.Label(infoRect, label, style);
	}
}
