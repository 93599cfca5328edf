/*
 * Once at Start, sets each itemLoc Text to the string at the same index in EnLoc when
 * Localizator's default language is English, and otherwise in TargetLoc. Both arrays need at least
 * itemLoc.Length entries.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class LocText : MonoBehaviour
{
    public string[] EnLoc;
    public string[] TargetLoc;
 
    public Text[] itemLoc;
 
    void Start()
    {
        Loc();
    }
 
    void Loc()
    {
        if (Localizator.defaultLanguage == SystemLanguage.English)
        {
            for(int i = 0; i < itemLoc.Length; i ++)
            {
                itemLoc[i].text = "" + EnLoc[i];
            }
        }
        else
        {
            for (int i = 0; i < itemLoc.Length; i++)
            {
                itemLoc[i].text = "" + TargetLoc[i];
            }
        }
    }
}
