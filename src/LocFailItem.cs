/*
 * Each time it is enabled, shows a localized failure label, with a count for the chosen kind taken
 * from the shared FailContainer.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocFailItem : MonoBehaviour {

    public enum State
    {
        WrongStop,
        MissStation,
        OverSpeed,
        HardBreak,
		DepoWithPass
    }

    public State StateItem;
    public int N=1;
    public string TextForLoc;
   

    Text text;


    public void OnEnable()
    {
        text = GetComponent<Text>();

        // Every State has a case here, so the inspector value of N is always replaced by the
        // matching FailContainer counter.
        switch (StateItem)
        {
            case State.OverSpeed:
                N = FailContainer.Instance.OverSpeed;
                break;
            case State.WrongStop:
                N = FailContainer.Instance.WrongStop;
                break;
            case State.MissStation:
                N = FailContainer.Instance.MissStation;
                break;
            case State.HardBreak:
                N = FailContainer.Instance.HardBreak;
                break;
            case State.DepoWithPass:
                N = FailContainer.Instance.DepoWithPassNum;
                break;
        }

        // A count of 2 or more is added in parentheses, e.g. N = 3 gives "label (3)"; 0 or 1 shows
        // the label alone.
        if(TextForLoc!=null && N>1) text.text = string.Empty + Localizator.GetString(TextForLoc) + " (" + N +")";
	    if (TextForLoc != null && N<2)
	    {
	        text.text = string.Empty + Localizator.GetString(TextForLoc);
	    }
    }
}
