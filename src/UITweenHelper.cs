/*
 * Keeps a static reference to the first instance that wakes.
 */
using UnityEngine;

public class UITweenHelper : MonoBehaviour
{
    public static UITweenHelper Instance;
    public UITweener slidersTween;

    void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
        else
        {
            // Later copies destroy only this component, so the rest of their GameObject stays.
            Destroy(this);
        }
    }
}
