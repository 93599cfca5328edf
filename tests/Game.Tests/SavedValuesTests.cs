using Assets.Scripts.Common;
using UnityEngine;
using Xunit;

public class SavedValuesTests : EngineTest
{
	static string Encoded(string text) { return text.Encrypt(SystemInfo.deviceUniqueIdentifier); }

	[Fact]
	public void EachTypeIsSavedEncodedAndReadBackAfterARestart()
	{
		PlayerPrefsHelper.SetInt("Gold", 120);
		PlayerPrefsHelper.SetFloat("Volume", 0.25f);
		PlayerPrefsHelper.SetString("Name", "Driver");
		PlayerPrefsHelper.SetBool("NoAds", true);

		Assert.False(PlayerPrefs.HasKey("Gold"));
		Assert.Equal(Encoded("120"), PlayerPrefs.GetString(Encoded("Gold")));

		Host.SetDataFolder(DataFolder);
		Assert.Equal(120, PlayerPrefsHelper.GetInt("Gold"));
		Assert.Equal(0.25f, PlayerPrefsHelper.GetFloat("Volume"));
		Assert.Equal("Driver", PlayerPrefsHelper.GetString("Name"));
		Assert.True(PlayerPrefsHelper.GetBool("NoAds"));
		Assert.Equal(7, PlayerPrefsHelper.GetInt("Missing", 7));
	}

	[Fact]
	public void AnOldPlainKeyMovesUnderTheEncodedOne()
	{
		PlayerPrefs.SetInt("Silver", 40);

		Assert.Equal(40, PlayerPrefsHelper.GetInt("Silver"));
		Assert.False(PlayerPrefs.HasKey("Silver"));
		Assert.True(PlayerPrefs.HasKey(Encoded("Silver")));
		Assert.Equal(40, PlayerPrefsHelper.GetInt("Silver"));
	}

	[Fact]
	public void DeleteKeyRemovesBothForms()
	{
		PlayerPrefs.SetString("Plain", "x");
		PlayerPrefsHelper.SetInt("Plain", 3);

		PlayerPrefsHelper.DeleteKey("Plain");

		Assert.False(PlayerPrefsHelper.HasKey("Plain"));
		Assert.Equal(0, PlayerPrefsHelper.GetInt("Plain"));
	}
}
