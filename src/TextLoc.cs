/*
 * Fills the sibling Text with the localized string for key.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLoc : MonoBehaviour
{
    public string key;
    Text text;
    void Start()
    {
        text = GetComponent<Text>();
        // Lookup waits 0.2 seconds after Start.
        Invoke("Loc",0.2f);
    }

    void Loc()
    {
        text.text = string.Empty + Localizator.GetString(key);
    }


}
