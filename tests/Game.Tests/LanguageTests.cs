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

	[Fact]
	public void ADeviceInSimplifiedChineseGetsTheChineseSprites()
	{
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		var loc = new GameObject("Loc").AddComponent<LocUI>();
		loc.ItemLocalize = new[] { loc.gameObject.AddComponent<Image>() };
		loc.EN = new[] { Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero) };
		loc.ZH = new[] { Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero) };
		Host.Step();
		Application.systemLanguage = SystemLanguage.English;
		Assert.Same(loc.ZH[0], loc.ItemLocalize[0].sprite);
	}
}
