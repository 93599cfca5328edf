using System.Collections.Generic;
using UnityEngine;

// Строки берутся из Resources/Localization: строка "ключ;EN;RU;FR;DE;IT;ES;PT;ZH;KO;JP",
// первая строка - заголовок с кодами языков. Пустая ячейка - английский, нет ключа - сам ключ.
// Язык читается при каждом запросе (LanguageSelector только сохраняет "CurLang"),
// поэтому тексты, которые локализуются в Start/OnEnable, берут новый язык при следующем показе.
public static class Localizator
{
    private const string FileName = "Localization";
    private const char Separator = ';';

    private static bool inited;
    private static readonly Dictionary<string, string[]> table = new Dictionary<string, string[]>();
    private static readonly Dictionary<string, int> columns = new Dictionary<string, int>();

    public static bool isInited
    {
        get
        {
            if (!inited)
            {
                Init();
            }
            return inited;
        }
    }

    public static SystemLanguage defaultLanguage
    {
        get { return CodeToLanguage(CurrentCode()); }
    }

    public static void Init()
    {
        if (inited)
        {
            return;
        }
        Load();
    }

    public static void ForceInit()
    {
        Load();
    }

    public static string Localize(string key)
    {
        return GetString(key);
    }

    public static string GetString(string key)
    {
        if (key == null)
        {
            return string.Empty;
        }
        if (!inited)
        {
            Init();
        }

        string[] row;
        if (!table.TryGetValue(key, out row))
        {
            return key;
        }

        string value = Cell(row, CurrentCode());
        if (string.IsNullOrEmpty(value))
        {
            value = Cell(row, "EN");
        }
        return string.IsNullOrEmpty(value) ? key : value;
    }

    private static string Cell(string[] row, string code)
    {
        int index;
        if (!columns.TryGetValue(code, out index) || index >= row.Length)
        {
            return null;
        }
        return row[index];
    }

    private static void Load()
    {
        table.Clear();
        columns.Clear();
        inited = true;

        TextAsset asset = Resources.Load<TextAsset>(FileName);
        if (asset == null)
        {
            Debug.LogError("Localizator: нет файла Resources/" + FileName);
            return;
        }

        string[] lines = asset.text.Replace("\r", string.Empty).Split('\n');
        bool header = true;
        foreach (string line in lines)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            string[] cells = line.Split(Separator);
            if (header)
            {
                for (int i = 1; i < cells.Length; i++)
                {
                    columns[cells[i].Trim().ToUpperInvariant()] = i;
                }
                header = false;
                continue;
            }
            for (int i = 1; i < cells.Length; i++)
            {
                cells[i] = cells[i].Replace("\\n", "\n");
            }
            table[cells[0].Trim()] = cells;
        }
    }

    private static string CurrentCode()
    {
        string code = PlayerPrefsHelper.GetString("CurLang", string.Empty);
        if (string.IsNullOrEmpty(code))
        {
            code = LanguageToCode(Application.systemLanguage);
        }
        return code;
    }

    private static string LanguageToCode(SystemLanguage language)
    {
        switch (language)
        {
            case SystemLanguage.Russian: return "RU";
            case SystemLanguage.French: return "FR";
            case SystemLanguage.German: return "DE";
            case SystemLanguage.Italian: return "IT";
            case SystemLanguage.Spanish: return "ES";
            case SystemLanguage.Portuguese: return "PT";
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional: return "ZH";
            case SystemLanguage.Korean: return "KO";
            case SystemLanguage.Japanese: return "JP";
            default: return "EN";
        }
    }

    private static SystemLanguage CodeToLanguage(string code)
    {
        switch (code)
        {
            case "RU": return SystemLanguage.Russian;
            case "FR": return SystemLanguage.French;
            case "DE": return SystemLanguage.German;
            case "IT": return SystemLanguage.Italian;
            case "ES": return SystemLanguage.Spanish;
            case "PT": return SystemLanguage.Portuguese;
            case "ZH": return SystemLanguage.Chinese;
            case "KO": return SystemLanguage.Korean;
            case "JP": return SystemLanguage.Japanese;
            default: return SystemLanguage.English;
        }
    }
}
