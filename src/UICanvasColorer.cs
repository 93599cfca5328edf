/*
 * Flashes a numeric Text green when its value rises and red when it falls, then fades it back to
 * its starting color. Update compares the text with the last seen string and the last parsed
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasColorer : MonoBehaviour
{
    private Text textTemp;
    private string lastValue;
    private int lastIntValue;

    private Color defaultColor;

    void Start()
    {
        textTemp = GetComponent<Text>();
        defaultColor = textTemp.color;
    }
    void Update()
    {
        if (textTemp.text != lastValue)
        {
            int newIntValue;
            // Text that does not parse as an integer only updates lastValue. Since lastIntValue
            // starts at 0, a first value of 10 flashes green, and going from 10 to 7 flashes red.
            if (int.TryParse(textTemp.text, out newIntValue) && newIntValue != lastIntValue)
            {
                if (newIntValue > lastIntValue)
                {
                    textTemp.color = Color.green;
                }
                else
                {
                    textTemp.color = Color.red;
                }
                lastIntValue = newIntValue;
            }
            lastValue = textTemp.text;
        }
        else
        {
            // Each unchanged frame moves the color part of the way back; at 0.016 seconds per
            // frame that is about 1.6 percent of the remaining difference.
            textTemp.color = Color.Lerp(textTemp.color , defaultColor , RealTime.deltaTime);
        }
    }
}
