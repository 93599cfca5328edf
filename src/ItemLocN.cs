using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// локализация строки с числом (N railcar, N minute, N seconds ,N)
/// </summary>
public class ItemLocN : MonoBehaviour {

    public int N;
    public string TextForLoc;

    Text text;

	public void OnEnable ()
	{
        text = GetComponent<Text>();
	    if (TextForLoc != null)
	    {
	        text.text = string.Empty + string.Format(Localizator.GetString(TextForLoc), N);
	    }
	}
}
