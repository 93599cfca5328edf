/*
 * Once at Start, fills this object's Text with the localized KeyLocalize format string, with
 * Number in place of {0}.
 */
using System;
using UnityEngine;
 
public class LocWithNumber : MonoBehaviour
{
    public string KeyLocalize;
    public string Number;
 
 
    void Start()
    {
        UnityEngine.UI.Text text = GetComponent<UnityEngine.UI.Text>();
        text.text = String.Format(Localizator.GetString(KeyLocalize), Number);
    }
}
