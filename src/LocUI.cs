/*
 * Swaps the sprites on a set of Images to match the device language, once at Start.
 * Application.systemLanguage picks one of ten per-language sprite arrays, and each Image gets the
 * sprite at its own index from that array. Any language without its own array falls back to the
 * English sprites.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class LocUI : MonoBehaviour
{
    public Sprite[] EN;
    public Sprite[] RU;
    public Sprite[] ZH;
    public Sprite[] IT;
    public Sprite[] PT;
    public Sprite[] DE;
    public Sprite[] FR;
    public Sprite[] KR;
    public Sprite[] ES;
    public Sprite[] JP;
 
    /// <summary>
    /// Parallel to every language array: ItemLocalize[i] receives EN[i], RU[i] and so on. Each
    /// array must hold at least ItemLocalize.Length sprites, in the same order, or the assignment
    /// throws IndexOutOfRangeException.
    /// </summary>
    public Image[] ItemLocalize;
 
    void Start()
    {
        Loc();
    }
 
    void Loc()
    {
        // Uses the operating system's language directly, not Localizator.defaultLanguage as
        // LocText does.
 
                switch (Application.systemLanguage)
                {
 
                    // Every case runs the same loop over a different array, so adding a language
                    // means adding a sprite array and a matching case here.
                    case SystemLanguage.English:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = EN[i];
                        }
                        break;
 
                    case SystemLanguage.Russian:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = RU[i];
                        }
                        break;
 
                    case SystemLanguage.Chinese:
                    case SystemLanguage.ChineseSimplified:
                    case SystemLanguage.ChineseTraditional:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = ZH[i];
                        }
                        break;
 
                    case SystemLanguage.Italian:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = IT[i];
                        }
                        break;
 
                    case SystemLanguage.Portuguese:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = PT[i];
                        }
                        break;
 
                    case SystemLanguage.German:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = DE[i];
                        }
                        break;
 
                    case SystemLanguage.French:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = FR[i];
                        }
                        break;
 
                    case SystemLanguage.Korean:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = KR[i];
                        }
                        break;
 
                    case SystemLanguage.Japanese:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = JP[i];
                        }
                        break;
 
                    case SystemLanguage.Spanish:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = ES[i];
                        }
                        break;
 
                    // Any language not listed above, for example Dutch, shows the English sprites.
                    default:
                        for (int i = 0; i < ItemLocalize.Length; i++)
                        {
                            ItemLocalize[i].sprite = EN[i];
                        }
                        break;
        }
    }
}
