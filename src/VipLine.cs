/*
 * Each time the object is enabled, shows VipObjects and hides StandartObjects if the store reports
 * "vip" as owned. Otherwise, including when there is no store instance, it does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipLine : MonoBehaviour
{
    public GameObject[] VipObjects;

    public GameObject[] StandartObjects;

	public Station EndStandartStation;

    void OnEnable()
    {
		if (PELLATORStoreManager.Instance != null && PELLATORStoreManager.Instance.FindItemByID ("vip").bought) {
			foreach (var obj in VipObjects) {
				obj.SetActive (true);
			}
			foreach (var obj in StandartObjects) {
				obj.SetActive (false);
			}
        } else {
			foreach (var obj in VipObjects) {
				obj.SetActive (false);
			}
			foreach (var obj in StandartObjects) {
				obj.SetActive (true);
			}
		}

    }
}
