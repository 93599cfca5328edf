/*
 * Each frame in the Game state, puts the train's speed as a fraction of its top speed on slider
 * and tints texture by comparing that fraction with controlSlider.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class UITrainSpeedSlider : MonoBehaviour
{
    public Slider controlSlider;
    [Header("RecommendSLider")]
    public Slider slider;
 
    public Image texture;
 
    public Color32 green, red, pale;
 
    private float val;
 
    private void Update()
    {
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
        {
            val = Train.player.trainController.speed/Train.player.trainController.maxSpeed;
           
            slider.value = val;
 
            // There is a band of 0.05 on each side: with control 0.6, a speed of 0.5 is green, 0.7
            // is red, and anything from 0.55 to 0.65 is pale.
            if (controlSlider.value - 0.05f > slider.value) texture.color = green; else
            if (controlSlider.value + 0.05f < slider.value) texture.color = red; else texture.color = pale;
        }
    }
}
