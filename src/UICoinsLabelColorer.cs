/*
 * Flashes a Text label green when its number rises and red when it falls, then eases the color
 * back to the color it had at Start. Update compares the shown text with the last text it saw.
 * Only text that parses as an integer different from the last parsed value changes the color. When
 * animStats is set, such a change also calls UICoinCounter.AnimateProgress with the direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoinsLabelColorer : MonoBehaviour {
    Color defaultColor;
    string lastValue;
    int lastIntValue;
    Text label;

    [Header("Положительный счетчик или отрицательный:")]
    public bool animStats = false;

    // Use this for initialization
    void Start()
    {
        label = GetComponent<Text>();

        // Starting from 0 means the first nonzero number parsed counts as a change from zero.
        lastIntValue = 0;
        lastValue = "0";
        defaultColor = label.color;
    }

    void Update()
    {
        if (label.text != lastValue)
        {
            int currentIntValue = 0;
            // Text that does not parse leaves the color and lastIntValue alone, but lastValue at
            // 69 still records it so it is not parsed again each frame.
            if (int.TryParse(label.text, out currentIntValue))
            {
                if (currentIntValue != lastIntValue)
                {
                    if (currentIntValue > lastIntValue)
                    {
                        if (animStats)
                            UICoinCounter.Instance.AnimateProgress(true);
                        label.color = Color.green;
                    }
                    else
                    {
                        if (animStats)
                            UICoinCounter.Instance.AnimateProgress(false);
                        label.color = Color.red;
                    }
                    lastIntValue = currentIntValue;
                }
            }
            lastValue = label.text;
        }
        else
        {
            // Runs only on frames where the text is unchanged, so a flash starts fading on the
            // frame after it was set.
            label.color = Color.Lerp(label.color, defaultColor, RealTime.deltaTime);
        }
    }
}
