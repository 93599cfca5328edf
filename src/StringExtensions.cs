using System.Globalization;

public static class StringExtensions
{
	// Ответ сервера может прийти с пробелами или переводом строки; не число даёт 0
	public static int StrToInt(this string value)
	{
		int result;
		if (value != null && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
			return result;
		return 0;
	}
}
