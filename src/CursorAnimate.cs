/*
 * Drives a three-tab cursor where 0 is Mood, 1 is Trips and 2 is Ticket. ClickCursor recolors the
 * labels, slides tweenItem from its last target to the chosen tab, records curCursor and tells
 * GraphsManager which page to select. NextSubPage and PrevSubPage cycle through the tabs with
 * wraparound. OpenPage highlights a top page label, reopens the current tab for page 1 and logs a
 * statistics open for any other page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorAnimate : MonoBehaviour {
    public TweenTransform tweenItem;
    public Text[] Labels;
    public Text[] Pages;
    public Transform Trips;
    public Transform Mood;
    public Transform Ticket;
    public Color32 Active;
    public Color32 NonActive;
    public Color32 TopColor;
    /// <summary>
    /// Index of the active tab, from 0 to 2. Start selects tab 1.
    /// </summary>
    private int curCursor = 1;

    void Start()
    {
        ClickCursor(1);
    }

    public void ClickCursor(int input)
    {
        SoundPlayer.Instance.PlayClick();

        AnalyticsGame.OpenShelude();

        foreach (Text RT in Labels)
        {
            RT.color = NonActive;
        }

        // input must be a valid index into Labels. The tab branches below act only on 0, 1 and 2.
        Labels[input].color = Active;


        if (input == 0)
        {
            // Using the previous target as the new start makes the cursor move from the tab it
            // last went to.
            tweenItem.from = tweenItem.to;
            tweenItem.to = Mood;
            tweenItem.enabled = true;
            tweenItem.ResetToBeginning();
            tweenItem.PlayForward();
            curCursor = 0;
            // Tabs 0 and 2 turn the repost button off, while tab 1 calls
            // ShareActivator.LateActivate instead.
            RepostManager.Instance.SetBtn(false);
        }
        if (input == 1)
        {
            tweenItem.from = tweenItem.to;
            tweenItem.to = Trips;
            tweenItem.enabled = true;
            tweenItem.ResetToBeginning();
            tweenItem.PlayForward();
            tweenItem.PlayForward();
            curCursor = 1;
            ShareActivator.Instance.LateActivate();
        }
        if (input == 2)
        {
            tweenItem.from = tweenItem.to;
            tweenItem.to = Ticket;
            tweenItem.enabled = true;
            tweenItem.ResetToBeginning();
            tweenItem.PlayForward();
            tweenItem.PlayForward();
            curCursor = 2;
            RepostManager.Instance.SetBtn(false);
        }
        GraphsManager.Instance.SelectPage(input);
    }

    public void OpenPage(int page)
    {
        foreach (Text RT in Pages)
        {
            RT.color = NonActive;
        }

        Pages[page].color = TopColor;
        if (page == 1)
        {
            ClickCursor(curCursor);
        }
        else
        {
            AnalyticsGame.OpenStatistic();
        }
    }

    public void NextSubPage()
    {
        // Wraps forward, so 2 goes to 0.
        if (curCursor < 2)
        {
            curCursor++;
            ClickCursor(curCursor);
        }
        else
        {
            curCursor = 0;
            ClickCursor(curCursor);
        }
    }

    public void PrevSubPage()
    {
        // Wraps backward, so 0 goes to 2.
        if (curCursor > 0)
        {
            curCursor--;
            ClickCursor(curCursor);
        }
        else
        {
            curCursor = 2;
            ClickCursor(curCursor);
        }
    }
}
