/// <summary>
/// Gold balance stored through PlayerPrefsHelper, read with 0 as the fallback value.
/// </summary>
public static class PELLATORGold {

	public static int Value{
		get{ return PlayerPrefsHelper.GetInt ("PELLATORGold.", 0); }
		set{ PlayerPrefsHelper.SetInt ("PELLATORGold.", value); }
	}
}
