/*
 * Reads a serialized list of entries in Awake and, after each entry's delay in seconds, switches
 * its target on or off, destroys it, or reloads the current scene. Switching and reloading run as
 * coroutines on this component, so they stop if this object is deactivated or destroyed first;
 * destruction uses Unity's delayed Destroy.
 */
using System.Collections;
using UnityEngine;

public class TimedObjectActivator : MonoBehaviour {
    public enum Action   {Activate, Deactivate, Destroy, ReloadLevel, Call}
    [System.Serializable]
    public class Entry  {
        public GameObject target;
        public Action action;
        public float delay;    }
    [System.Serializable]
    public class Entries  {
        public Entry[] entries;    }

    public Entries entries = new Entries();

    void Awake() {
        // All entries start in the same Awake and run independently, so each delay counts from
        // that moment, not from the previous entry.
        for (int i = 0; i < entries.entries.Length; ++i) {
            var entry = entries.entries[i];
            switch (entry.action) {
                case Action.Activate:    StartCoroutine(Activate(entry));    break;
                case Action.Deactivate:    StartCoroutine(Deactivate(entry));    break;
                case Action.Destroy:    Destroy(entry.target, entry.delay);    break;
                case Action.ReloadLevel:    StartCoroutine(ReloadLevel(entry));    break;
            }
        }
    }

    IEnumerator  Activate(Entry entry) {
        yield return new WaitForSeconds (entry.delay);
        entry.target.SetActive (true);
    }

    IEnumerator  Deactivate(Entry entry) {
        yield return new WaitForSeconds (entry.delay);
        entry.target.SetActive (false);
    }

    IEnumerator  ReloadLevel(Entry entry) {
        yield return new WaitForSeconds (entry.delay);
        Application.LoadLevel( Application.loadedLevel);
    }
}
