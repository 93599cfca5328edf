/*
 * Fades an Image between white and transparent over one second of unscaled time when station enter
 * and exit events arrive. Listeners are added in OnEnable and removed in OnDisable, so a disabled
 * object receives no events.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIFade : MonoBehaviour
{
    Image widget;
    Color color;

	// Use this for initialization
	void Start ()
	{
		widget = GetComponent<Image>();
		color = Color.white;
		widget.color = color;
	}

    void OnEnable()
    {
        EventAgregator.AddListener("EnterStation", StationEnter);
        EventAgregator.AddListener("ExitStation", StationExit);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("EnterStation", StationEnter);
        EventAgregator.RemoveListener("ExitStation", StationExit);
    }

    void StationEnter()
    {
        // An enter and an exit that arrive within a second run two Lerp coroutines at once, and
        // both write widget.color.
        StartCoroutine("Lerp", true);
    }

    void StationExit()
    {
        StartCoroutine("Lerp", false);
    }

    IEnumerator Lerp(bool enter)
    {
        if (Stats.Silver < 0)
            Stats.Silver = 0;

        var t = Time.unscaledTime + 1f;
        // Starting from the current color lets an interrupted fade continue from where it stopped.
        var color = widget.color;
        Color targetColor;
        if (enter)
            targetColor = Color.clear;
        else
            targetColor = Color.white;

        while (Time.unscaledTime < t)
        {
            float progress = (t - Time.unscaledTime) / 1f;
            progress = 1f - progress;
            widget.color = Color.Lerp(color, targetColor, progress);
            yield return null;
        }
    }
}
