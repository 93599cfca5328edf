using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Окно нового уровня: "был - стал" и призы за уровни; приз начисляется, когда его показывают.
public class LvlUpView : MonoBehaviour
{
    public GameObject Window;
    public Text FromLevel;
    public Text ToLevel;
    public Transform PrizesContainer;

    private List<GameObject> shownPrizes = new List<GameObject>();

    public void Activate(int from, int to, List<LvlUpModel.LvlPrizes.Prize> prizes)
    {
        foreach (GameObject go in shownPrizes)
        {
            Destroy(go);
        }
        shownPrizes.Clear();

        FromLevel.text = string.Empty + from;
        ToLevel.text = string.Empty + to;
        Window.SetActive(true);

        foreach (LvlUpModel.LvlPrizes.Prize p in prizes)
        {
            basePrize item = Instantiate(p.prize, PrizesContainer, false);
            item.GetPrize(p.count);
            shownPrizes.Add(item.gameObject);
        }
        if (ShopSubway.Instance != null)
        {
            ShopSubway.Instance.AnimationCoins();
        }
        SoundPlayer.Instance.Play("cashier");
    }
}
