/*
 * Runs a timed cutscene step when the event named idEvent is raised. DelayStart seconds later it
 * fires Events, and DurationCut seconds after that it fires AfterEvents.
 */
using UnityEngine;
using UnityEngine.Events;

public class ItemCutScene : MonoBehaviour {
    public float DelayStart;
    public float DurationCut;
    public UnityEvent Events;
    public UnityEvent AfterEvents;
    public bool ActivationEvent;
    public string idEvent;

    void OnEnable() {
        // The subscription exists only while enabled, so a disabled step ignores the event.
        EventAgregator.AddListener(idEvent, new EventHandler(this.Action));
    }

    void OnDisable() {
        EventAgregator.RemoveListener(idEvent, new EventHandler(this.Action));
    }

    public void Action() {
        // Invoke finds the method by its string name, so renaming Event or End stops the timing
        // without any error.
        Invoke("Event", this.DelayStart);
    }

    public void Event() {
        this.Events.Invoke();
        Invoke("End", this.DurationCut);
    }

    public void End() {
        AfterEvents.Invoke();
    }
}
