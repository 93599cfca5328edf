/*
 * Plays an array of textures on a UITexture, waits delay seconds, then plays it again.
 */
using UnityEngine;

public class UITextureAnimator : MonoBehaviour
{
    public Texture2D[] textures;
    public float delay;
    public float speed;

    private float frame;
    private float lastFinish;

	// Use this for initialization
    void Start()
    {
        tex = GetComponent<UITexture>();
    }

    UITexture tex;

	// Update is called once per frame
    void Update()
    {
        // Before the first pass lastFinish is 0, so playback begins delay seconds after the level
        // loads.
        if (Time.timeSinceLevelLoad > lastFinish + delay)
        {
            tex.mainTexture = textures[(int)frame];
            // frame is a float index; with 10 textures and speed 20, one pass takes 0.5 seconds.
            frame += Time.deltaTime * speed;
            if (frame >= textures.Length)
            {
                frame = 0;
                // Restarting the wait from the end of the pass puts the pause between passes.
                lastFinish = Time.timeSinceLevelLoad;
            }
        }
    }
}
