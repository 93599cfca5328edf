/*
 * Keeps one invisible label, "OS X Build", alive across scene loads in macOS players only. Other
 * platforms destroy the object, and later copies destroy themselves.
 */
using UnityEngine;

public class OSXHandler : MonoBehaviour
{
    public static OSXHandler Instance;
    
    string text = "OS X Build";
    Rect rect = new Rect(0, 0, 100, 100);
    Color color = new Color(0, 0, 0, 0);
    GUIStyle style;

    //   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake     //   Awake
    void Awake() {
        if ( Application.platform != RuntimePlatform.OSXPlayer ) {
            Destroy(gameObject);
        }
        else if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            // Detaching makes the object a scene root, and DontDestroyOnLoad only acts on root
            // objects.
            transform.parent = null;

            style = new GUIStyle();
            // Alpha 0 makes the label text fully transparent.
            style.normal.textColor = color;
        }
        else {
            Destroy(gameObject);
        }
    }

    void OnGUI() {
        GUI.Label(rect, text, style);
    }
}
