/*
 * Drives the train color picker: it shows or hides the color panel on the "ColoredActive" and
 * "NoneColored" events, paints the buttons from a train's palette and marks the chosen one.
 * SelectColor passes the index to EventColor listeners before marking it, and SetEffect tints and
 * plays a particle burst. Instance is the last copy to run Awake.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
	[Serializable]
	public class ColorSelect : UnityEvent<int>
	{
	}

	public ColorSelect EventColor;
	public static ColorManager Instance;
	public Image[] ColorButtons;
	public Image[] CurrentColor;
	public GameObject ColorContainer, ColorParticle;
	private ParticleSystem ColorDust;

	private void Awake ()
	{
		Instance = this;
		EventAgregator.AddListener ("ColoredActive", On);
		EventAgregator.AddListener ("NoneColored", Off);
		// Cached once here, so ColorParticle must be assigned before Awake and must carry a
		// ParticleSystem.
		ColorDust = ColorParticle.GetComponent<ParticleSystem> ();
	}

	private void OnDestroy ()
	{
		EventAgregator.RemoveListener ("ColoredActive", On);
		EventAgregator.RemoveListener ("NoneColored", Off);
	}

	public void SelectColor (int i)
	{
		EventColor.Invoke (i);
		SetCurrent (i);

	}

	public void On ()
	{
		ColorContainer.SetActive (true);
	}

	public void Off ()
	{
		ColorContainer.SetActive (false);
	}

    public void SetColorsInterface (Color32[] ColorsTrain, int LastColorTrain)
    {
        // ColorsTrain needs at least as many entries as ColorButtons, or the loop throws.
        for (int i = 0; i < ColorButtons.Length; i++) {
            ColorButtons [i].color = ColorsTrain [i];
        }
        SetCurrent (LastColorTrain);
    }

	public void LoadColor (int i)
	{
		foreach (Image ci in CurrentColor) {
			ci.enabled = false;
		}
		CurrentColor [i].enabled = true;
	}

	public void SetCurrent (int LastColorTrain)
	{
		// Every marker is cleared first, so only the chosen index stays lit.
		foreach (Image ci in CurrentColor) {
			ci.enabled = false;
		}
		CurrentColor [LastColorTrain].enabled = true;
	}

	public void SetEffect (Color32 CurColor)
	{
		ColorParticle.SetActive(true);
		ParticleSystem.MainModule settings = ColorDust.main;
		settings.startColor = new ParticleSystem.MinMaxGradient(CurColor);
		ColorDust.Play ();
		SoundPlayer.Instance.Play("colorSelect", 1.5f);
	}
}
