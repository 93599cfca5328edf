using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : EngineTest
{
	static Text LocalizedText(string key)
	{
		var go = new GameObject(key);
		var text = go.AddComponent<Text>();
		go.AddComponent<TextLoc>().key = key;
		return text;
	}

	[Fact]
	public void ChoosingALanguageChangesTheLocalizedTexts()
	{
		var selector = new GameObject("Language").AddComponent<LanguageSelector>();
		selector.Langs = new[] { "English", "Русский", "Français" };
		selector.CurrentLang = selector.gameObject.AddComponent<Text>();
		Host.Step();
		Text before = LocalizedText("ShareTrips");
		Host.RunSeconds(0.3f);
		Assert.Equal("Trips", before.text);

		selector.NextLang();

		Assert.Equal("Русский", selector.CurrentLang.text);
		Assert.Equal("RU", PlayerPrefsHelper.GetString("CurLang"));
		Text after = LocalizedText("ShareTrips");
		Host.RunSeconds(0.3f);
		Assert.Equal("Поездки", after.text);
		Assert.Equal(SystemLanguage.Russian, Localizator.defaultLanguage);
	}

	[Fact]
	public void AMissingTranslationFallsBackToEnglishAndAnUnknownKeyToItself()
	{
		PlayerPrefsHelper.SetString("CurLang", "FR");

		Assert.Equal("Trips", Localizator.GetString("ShareTrips"));
		Assert.Equal("no_such_key", Localizator.GetString("no_such_key"));
	}
}
