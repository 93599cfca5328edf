/*
 * Fills one mission row with the reward, a numbered description and a done marker, and strikes the
 * text through once the mission is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemInterfaceTask : MonoBehaviour {

    public Text Gold;
    public Text Descrtiption;
    public GameObject TaskDone;

    public void SetInformation(BaseTask inputInfo, int i)
    {
        // Rows are numbered from 1, though the incoming index starts at 0.
        i++;
        Gold.text = string.Empty + inputInfo.Gold;
        Descrtiption.text = string.Empty + i + ".     "  + inputInfo.Description;
        TaskDone.SetActive(inputInfo.Done);
        if (inputInfo.Done)
        {
            Descrtiption.text = StrikeThrough(Descrtiption.text);
        }
    }

    public string StrikeThrough(string s)
    {
        string addLine = string.Empty;
        foreach (char c in s)
        {
            // Appends U+0336, a combining long stroke overlay, after every character, so "ab"
            // becomes four characters drawn as a struck a and b.
            addLine = addLine + c + '\u0336';
        }

        return addLine;
    }
}
