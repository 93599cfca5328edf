/*
 * Chooses what a shop tile shows at start. When a store manager is present, a random roll picks an
 * unbought in-app train, a special icon or a random case sprite. Without one, the tile gets a case
 * sprite and the other icons are hidden. ShowInAppTrain collects the indices of unbought
 * non-consumables and shows the matching train sprite, or falls back to a case sprite when none
 * qualify.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RandomImage : MonoBehaviour {
    public Sprite[] CaseSprite;
    public GameObject CaseRandom;
    public GameObject TraiIcn;
    public GameObject SpecialIcn;
    public Sprite[] Trains;
    public string[] NameTrains;
    void Start()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            // Integer Random.Range excludes its upper bound, so rndRng runs from 0 to 999. The
            // check flag lets only the first matching branch act: 801 to 999 tries a train, 751 to
            // 800 shows the special icon and 1 to 750 shows a case. A roll of 0 matches none and
            // leaves the icons as they are.
            int rndRng = UnityEngine.Random.Range(0, 1000);
            bool check = false;
            if (rndRng > 800 && !check) { check = true; SpecialIcn.SetActive(false); CaseRandom.SetActive(false); ShowInAppTrain(); }
            if (rndRng > 750 && !check) { check = true; TraiIcn.SetActive(false); SpecialIcn.SetActive(true); CaseRandom.SetActive(false); }
            if (rndRng > 0 && !check) { check = true; TraiIcn.SetActive(false); SpecialIcn.SetActive(false); CaseRandom.SetActive(true); CaseRandom.GetComponent<Image>().sprite = CaseSprite[UnityEngine.Random.Range(0, CaseSprite.Length - 1)]; }
        }
        else
        {
            CaseRandom.GetComponent<Image>().sprite = CaseSprite[UnityEngine.Random.Range(0, CaseSprite.Length - 1)];
            SpecialIcn.SetActive(false);
            TraiIcn.SetActive(false);
        }     
    }
    public void ShowInAppTrain()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            List<int> unboughtTrains = new List<int>();

            // Scans indices from 1 up to, but not including, the last entry, so index 0 and the
            // last entry are never candidates. A train is added only while the last entry is also
            // unbought.
            for (int i = 1; i < PELLATORStoreManager.Instance.nonconsumables.Length-1; i++)
            {
                if (PELLATORStoreManager.Instance.nonconsumables[PELLATORStoreManager.Instance.nonconsumables.Length-1].bought==false)
                if (PELLATORStoreManager.Instance.nonconsumables[i].bought == false)
                {
                    
                    unboughtTrains.Add(i);
                    Debug.Log("Inapp "+ PELLATORStoreManager.Instance.nonconsumables[i].id);
                }
            }
            if (unboughtTrains.Count > 0)
            {
                // Trains is offset by one from nonconsumables: store index i uses Trains[i - 1],
                // so index 3 uses Trains[2].
                int trainIndex = unboughtTrains[UnityEngine.Random.Range(0, unboughtTrains.Count)];
                Debug.Log("S = "+ trainIndex);
                TraiIcn.GetComponent<Image>().sprite = Trains[trainIndex - 1];
                TraiIcn.SetActive(true);
                TraiIcn.GetComponent<Image>().enabled = true;
                SpecialIcn.SetActive(false);
                CaseRandom.SetActive(false);
            }
            else
            {
                TraiIcn.SetActive(false);
                SpecialIcn.SetActive(false);
                CaseRandom.SetActive(true);
                CaseRandom.GetComponent<Image>().sprite = CaseSprite[UnityEngine.Random.Range(0, CaseSprite.Length - 1)];
                Debug.Log("X=" + gameObject.name);
            }
        }
    }
}
