/*
 * Highlights one label at a time. Set paints every label with Non and then the chosen index with
 * Active, and Start selects the first label.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsWindow : MonoBehaviour {

    public Color32 Active;
    public Color32 Non;

    public Text[] Labels;

	void Start () {
        Set(0);
	}

    public void Set(int i)
    {
        foreach (var item in Labels)
        {
            item.color = Non;
        }

        Labels[i].color = Active;
    }

}
