/*
 * Settings panel for graphics quality and passenger density, each an index into a string array
 * that is cycled with wraparound. Both indices are saved through PlayerPrefsHelper under "Quality"
 * and "PassDensity". Quality is also applied to QualitySettings at once, while density is only
 * stored. Each step plays a tween and a click and reports the choice to analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quality : MonoBehaviour
{
	public string[] qualityParameters;
	public string[] passangerParameters;

	public Text nowQualityText;
	public Text nowPassangerText;

	public UITweener QualityTwn;
	public UITweener PassangerTwn;

	private int nowQuality;
	private int nowPass;

	void Start(){
		LoadInfo ();
	}

	public void NextQuality(){
		QualityTwn.ResetToBeginning ();
		QualityTwn.PlayForward ();
		SoundPlayer.Instance.PlayClick ();
		// Wraps past the last entry: with three entries, index 2 steps to 0.
		if (nowQuality < qualityParameters.Length - 1) {
			nowQuality++;
		} else {
			nowQuality = 0;
		}
		SetQuality (nowQuality);
		nowQualityText.text = Localizator.Localize (qualityParameters [nowQuality]);
		AnalyticsGame.SetQuality (qualityParameters [nowQuality]);
	}

	public void PreviosQuality(){
		QualityTwn.ResetToBeginning ();
		QualityTwn.PlayForward ();
		SoundPlayer.Instance.PlayClick ();
		if (nowQuality > 0) {
			nowQuality--;
		} else {
			// Stepping back from 0 wraps to the last entry.
			nowQuality = qualityParameters.Length - 1;
		}
		SetQuality (nowQuality);
		nowQualityText.text = Localizator.Localize (qualityParameters [nowQuality]);
		AnalyticsGame.SetQuality (qualityParameters [nowQuality]);
	}

	public void SetQuality(int value){
		// The true argument also applies expensive changes at once instead of deferring them.
		QualitySettings.SetQualityLevel (value,true);
		PlayerPrefsHelper.SetInt ("Quality",value);
	}

	public void SedDefaultQuality(){
		QualitySettings.SetQualityLevel (0,true);
		nowQualityText.text = Localizator.Localize (qualityParameters [0]);
	}

	public void LoadInfo(){
		// The defaults are quality 2 and density 1. Saved or default values must be valid indices
		// into both arrays, or the text lookups below throw.
		nowQuality = PlayerPrefsHelper.GetInt ("Quality",2);
		nowPass = PlayerPrefsHelper.GetInt("PassDensity",1);
		SetQuality (nowQuality);
		SetPass (nowPass);
		nowQualityText.text = Localizator.Localize (qualityParameters [nowQuality]);
		nowPassangerText.text = Localizator.Localize (passangerParameters [nowPass]);
	}
	//Setting Passanger Density
	public void NextPass(){
		PassangerTwn.ResetToBeginning ();
		PassangerTwn.PlayForward ();
		SoundPlayer.Instance.PlayClick ();
		if (nowPass < passangerParameters.Length - 1) {
			nowPass++;
		} else {
			nowPass = 0;
		}
		SetPass (nowPass);
		nowPassangerText.text = Localizator.Localize (passangerParameters [nowPass]);
		AnalyticsGame.SetPassDensity(passangerParameters[nowPass]);
	}

	public void PreviousPass(){
		PassangerTwn.ResetToBeginning ();
		PassangerTwn.PlayForward ();
		SoundPlayer.Instance.PlayClick ();
		if (nowPass > 0) {
			nowPass--;
		} else {
			nowPass = passangerParameters.Length - 1;
		}
		SetPass (nowPass);
		nowPassangerText.text = Localizator.Localize (passangerParameters [nowPass]);
		AnalyticsGame.SetPassDensity(passangerParameters[nowPass]);
	}

	public void SetPass(int value){
		// Density is only persisted; nothing here applies it.
		PlayerPrefsHelper.SetInt ("PassDensity",value);
	}

	public void SetDefaultPass(){
		QualitySettings.SetQualityLevel (0,true);
		nowPassangerText.text = Localizator.Localize (passangerParameters [nowPass]);
	}
}
