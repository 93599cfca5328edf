/*
 * Cycles through a list of language names shown in CurrentLang and saves the choice as a
 * two-letter code under "CurLang". LoadLang maps the saved code to an index and SetLang maps the
 * index back. Langs must therefore follow the order EN, RU, FR, DE, IT, ES, PT, ZH, KO, JP. An
 * unknown code or index falls back to EN at index 0.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class LanguageSelector : MonoBehaviour
{
    public String[] Langs;
    public Text CurrentLang;
    public int indexLang;

    /// <summary>
    /// Wraps past the end: with ten entries, index 9 becomes 10 and is reset to 0.
    /// </summary>
    public void NextLang()
    {
        indexLang++;
        if (indexLang < Langs.Length)
        {
            CurrentLang.text = Langs[indexLang];
            SetLang();
        }
        else
        {
            indexLang = 0;
            CurrentLang.text = Langs[indexLang];
            SetLang();
        }
    }

    /// <summary>
    /// Wraps below zero to the last entry.
    /// </summary>
    public void PrevLang()
    {
        indexLang--;
        if (indexLang >= 0)
        {
            CurrentLang.text = Langs[indexLang];
            SetLang();
        }
        else
        {          
            indexLang = Langs.Length - 1;
            CurrentLang.text = Langs[indexLang];
            SetLang();
        }
    }

    void OnEnable()
    {
    }

    // Use this for initialization
    void Start()
    {
        LoadLang();
    }

    void LoadLang()
    {
        // With no saved code, English is assumed.
        string lang = PlayerPrefsHelper.GetString("CurLang", "EN");
        MyInjectClass.debugInfo("LanguageSelector->LoadLang()->CurLang:"+lang);
        switch (lang)
        {
            case "EN":
                indexLang = 0;		
                break;
            case "RU":
                indexLang = 1;
                break;
            case "FR":
                indexLang = 2;
                break;
            case "DE":
                indexLang = 3;
                break;
            case "IT":
                indexLang = 4;
                break;
            case "ES":
                indexLang = 5;
                break;
            case "PT":
                indexLang = 6;
                break;
            case "ZH":
                indexLang = 7;
                break;
            case "KO":
                indexLang = 8;
                break;
            case "JP":
                indexLang = 9;
                break;
            default:
                indexLang = 0;		
                break;
        }
        // Langs needs at least as many entries as the index reached, up to 10 for "JP".
        CurrentLang.text = Langs[indexLang];
    }

    void SetLang()
    {
        MyInjectClass.debugInfo("LanguageSelector->SetLang()->this.indexLang:"+indexLang);
        // Only stores the code; nothing in this class reloads the texts in the new language.
        switch (indexLang)
        {
            case 0:
                PlayerPrefsHelper.SetString("CurLang", "EN");
                break;
            case 1:
                PlayerPrefsHelper.SetString("CurLang", "RU");
                break;
            case 2:
                PlayerPrefsHelper.SetString("CurLang", "FR");
                break;
            case 3:
                PlayerPrefsHelper.SetString("CurLang", "DE");
                break;
            case 4:
                PlayerPrefsHelper.SetString("CurLang", "IT");
                break;
            case 5:
                PlayerPrefsHelper.SetString("CurLang", "ES");
                break;
            case 6:
                PlayerPrefsHelper.SetString("CurLang", "PT");
                break;
            case 7:
                PlayerPrefsHelper.SetString("CurLang", "ZH");
                break;
            case 8:
                PlayerPrefsHelper.SetString("CurLang", "KO");
                break;
            case 9:
                PlayerPrefsHelper.SetString("CurLang", "JP");
                break;
            default:
                PlayerPrefsHelper.SetString("CurLang", "EN");
                break;
        }
    }
}
