using System;
using UnityEngine;
using UnityEngine.UI;

// Палитра покраски: ползунки оттенка, насыщенности и яркости; о новом цвете сообщает колбэку.
public class ColorPicker : MonoBehaviour
{
    public Slider hue;
    public Slider saturation;
    public Slider brightness;

    private Color color = Color.white;
    private Action<Color> onValueChange;

    public Color Color
    {
        get { return color; }
        set
        {
            color = value;
            float h, s, v;
            Color.RGBToHSV(value, out h, out s, out v);
            hue.SetValueWithoutNotify(h);
            saturation.SetValueWithoutNotify(s);
            brightness.SetValueWithoutNotify(v);
            if (onValueChange != null)
            {
                onValueChange(color);
            }
        }
    }

    void Start()
    {
        hue.onValueChanged.AddListener(OnSliderChanged);
        saturation.onValueChanged.AddListener(OnSliderChanged);
        brightness.onValueChanged.AddListener(OnSliderChanged);
    }

    public void SetOnValueChangeCallback(Action<Color> callback)
    {
        onValueChange = callback;
    }

    void OnSliderChanged(float value)
    {
        color = Color.HSVToRGB(hue.value, saturation.value, brightness.value);
        if (onValueChange != null)
        {
            onValueChange(color);
        }
    }
}
