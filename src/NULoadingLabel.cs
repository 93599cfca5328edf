using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Appends up to MaxDots dots to a Text one step per Interval, then starts again. With MaxDots 3
/// the label goes from plain to ".", "..", "..." and back to plain.
/// </summary>
public class NULoadingLabel : MonoBehaviour {

    Text text;
    int dots;
    string original_value;
    float timer;
    public float MaxDots = 3, Interval = 0.33f;

    void Start() {
        text = GetComponent<Text>();
        // Starting at Interval makes the first step come one frame after Start.
        timer = Interval;
    }

    void Update() {
        if(text.enabled) {
            if ( timer > Interval ) {
                timer = 0;

                if( dots == 0) {
                    // The base text is read only when no dots are shown, so changes made to the
                    // label while dots are showing are overwritten.
                    original_value = text.text;
                }

                if ( dots == MaxDots ) {
                    dots = 0;
                    text.text = original_value;
                }
                else {
                    dots++;
                }
                
                text.text = original_value;
                for ( int i = 0; i < dots; i++ ) {
                    text.text += ".";
                }
            }
            else {
                timer += Time.deltaTime;
            }
        }
    }

}
