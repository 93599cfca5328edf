using UnityEngine;

// Свой твин в духе NGUI для окон uGUI: меняет прозрачность CanvasGroup от from до to.
[RequireComponent(typeof(CanvasGroup))]
public class TweenAlphaCanvas : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        GetComponent<CanvasGroup>().alpha = Mathf.Lerp(from, to, factor);
    }
}
