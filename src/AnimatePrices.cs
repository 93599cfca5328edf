/*
 * Alternates a set of coin icons and two parallel sets of price labels between a gold and a silver
 * look. ChangeNumbers does the whole swap in one step: it flips priceShow, sets every coin sprite
 * and enables one label set while disabling the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimatePrices : MonoBehaviour {
    public Image[] Coin;
    public Text[] PricesGold;
    public Text[] PricesSilver;
    public Sprite GoldSprite;
    public Sprite SilverSprite;

    public enum StatePrice { Gold, Silver }
    public StatePrice priceShow;

    void Start()
    {
        priceShow = StatePrice.Gold;
        // Calls ChangePrice by name, first after 5 seconds and then every 5 seconds, so the string
        // must match the method name.
        InvokeRepeating("ChangePrice", 5, 5);
    }

    void ChangePrice()
    {
        
    }

    /// <summary>
    /// After each call priceShow holds the set that the next call will show. From Gold it shows
    /// gold sprites and gold labels and stores Silver, and from Silver it does the reverse.
    /// </summary>
    void ChangeNumbers()
    {
        if (priceShow == StatePrice.Gold)
        {
            priceShow = StatePrice.Silver;
            foreach(Image IT in Coin)
            {
                IT.sprite = GoldSprite;
            }
            foreach (Text TT in PricesSilver)
            {
                TT.enabled = false;
            }
            foreach (Text TT in PricesGold)
            {
                TT.enabled = true;
            }
        }
        else
        {
            priceShow = StatePrice.Gold;
            foreach (Image IT in Coin)
            {
                IT.sprite = SilverSprite;
            }
            foreach (Text TT in PricesSilver)
            {
                TT.enabled = true;
            }
            foreach (Text TT in PricesGold)
            {
                TT.enabled = false;
            }
        }
    }
}
