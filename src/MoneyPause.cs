/*
 * Whenever enabled, copies the current gold and silver totals from Stats into two text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyPause : MonoBehaviour
{

    public Text Gold;
    public Text Silver;

    void OnEnable()
    {
        Gold.text = string.Empty + Stats.Gold;
        Silver.text = string.Empty + Stats.Silver;
    }


}
