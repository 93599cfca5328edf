/*
 * Reveals the daily prize on a card. SetPrize draws a prize through DailyRandom, fills the card's
 * image and text, and moves the card to Center while it swaps the pre-reveal objects for the
 * result ones. Start must run first, since it caches the tween and hides the result objects until
 * the reveal.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemPrizeCard : MonoBehaviour {

    public Image itemImage;
    public Text itemDescription;
    public Image Lock;
    public GameObject[] Others;
    public GameObject[] FinishContainers;
    public GameObject[] Prices;
    public Text Result;
    public Transform Center;
    public Image Valuta;
    public Sprite[] ValutaItem;

    private TweenTransform tweenItem;

    /// <summary>
    /// Makes SetPrize one-shot: later calls return before another prize is drawn.
    /// </summary>
    private bool Finish;

    void Start()
    {
        tweenItem = GetComponent<TweenTransform>();
        foreach (GameObject go in FinishContainers)
        {
            go.SetActive(false);
        }
        Result.enabled = false;
    }

    public void SetPrize() {
        if (Finish) return;
        Finish = true;
        DailyRandom.Instance.SetRandomPrize();

        //Update today reward
        itemImage.sprite = DailyRandom.Instance.GetImagePrize();
        itemDescription.text = "" + DailyRandom.Instance.GetTextPrize();

        itemImage.GetComponent<TweenAlphaCanvas>().delay = 0;
        itemImage.GetComponent<TweenAlphaCanvas>().PlayReverse();

        Lock.enabled = false;

        //Hide old containers
        foreach (GameObject go in Others) {
            go.SetActive(false);
        }

        //change to final
        tweenItem.from = GetComponent<TweenTransform>().to;
        tweenItem.to = Center;
        tweenItem.ResetToBeginning();
        tweenItem.style = UITweener.Style.Once;
        tweenItem.duration = 1f;
        tweenItem.Play();

        foreach (GameObject go in FinishContainers)
        {
            go.SetActive(true);
        }
        foreach (GameObject go in Prices)
        {
            go.SetActive(true);
        }
        Result.enabled = true;

        // Fills the first slot of the localized template with the description, then appends the
        // currency name and an exclamation mark.
        Result.text = String.Format(Localizator.GetString("ResultDaily"), itemDescription.text)+" "+DailyRandom.Instance.valuta+"!";
        if (DailyRandom.Instance.StateReward == DailyRandom.State.SilverPrize)
        {
            Valuta.sprite = ValutaItem[1];
        }
        else
        {
            Valuta.sprite = ValutaItem[0];
        }

    }
}
