/*
 * Cycles an Image through a list of sprites at a fixed interval, pauses after each full pass, then
 * starts again for as long as the object stays active. The coroutine is started and stopped by its
 * string name, so enabling and disabling the component turns the loop on and off. With 4 frames,
 * TimeBetween 0.1 and AfterCircleTime 1, one cycle takes 1.4 scaled seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CanvasSpriteAnim : MonoBehaviour 
{
	public Sprite[] Frames;
	public Image Item;
	public float TimeBetween;
	public bool IgnoreTimeScale;
    public float AfterCircleTime;
    public bool DisableOnAndroid;

	// ===================================================
	void OnEnable () 
	{
	    // On Android with the flag set, no coroutine starts and the Image keeps the sprite it
	    // already has.
	    if (DisableOnAndroid && Application.platform == RuntimePlatform.Android)
	        return;

        StartCoroutine("Animation");
	}

	void OnDisable()
	{
        StopCoroutine("Animation");
    }

    // ===================================================
    IEnumerator Animation()
    {
        for (int i = 0; i < Frames.Length; i++)
        {
                Item.sprite = Frames[i];
                yield return new WaitForSeconds(TimeBetween);
        }

        yield return new WaitForSeconds(AfterCircleTime);

        // Each pass ends by starting a fresh copy of itself rather than looping inside one
        // coroutine, and it skips the restart once the object is inactive.
        if (gameObject.activeSelf)
        {
            StartCoroutine("Animation");
        }
    }
}
