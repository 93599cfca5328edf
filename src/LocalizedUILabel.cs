/*
 * Swaps the label's key text for its localized string once the localizer is initialized, retrying
 * every frame until then, and loads a Korean font when needed.
 */
using UnityEngine;

public class LocalizedUILabel : UILabel {
	
	private bool inited;
	private string keyString;

	new void Start () {
		base.Start();
		if (Localizator.isInited) {
			Localize();
		} else if (Application.isEditor) {
			Localizator.ForceInit();
		}
	}
	

	new void Update () {
		base.Update();
		if (!inited) { Localize(); }
	}

	new string Localize(string source) {
		// Set before translating so Update stops retrying.
		inited = true;
		if (Localizator.defaultLanguage == SystemLanguage.Korean) {
			trueTypeFont = Resources.Load("Fonts/font") as Font;
		}
		return Localizator.Localize(source);
	}

	void Localize () {
		if (Localizator.isInited && Application.isPlaying) {
			keyString = text;
			text = Localize(keyString);
		}
	}
}
