/*
 * Builds the seven-day reward panel using the device clock. Start measures days since the stored
 * reward date and hides the panel when less than a day has passed. It resets the streak after a
 * gap of two or more days or a finished streak, then fills the day buttons and marks days before
 * the current one as done. ConfirmDailyReward advances the streak, saves it with today's date and
 * hides the panel. The PlayerPrefs keys are the same ones DailyBonusManager uses, so both classes
 * read and write one shared streak.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyReward : MonoBehaviour
{
    private const string LAST_DAILY_REWARD_NUMBER = "LAST_DAILY_REWARD_NUMBER";
    private const string LAST_DAILY_REWARD_DATE = "LAST_DAILY_REWARD_DATE";
    public const int MAX_DAY_FOR_REWARD = 7;

    public Image[] ButtonsImage;
    public Text[] RewardText;
    public Sprite[] RewardTypeSprites;
    public Image[] ActiveHeadImage;
    public Image[] Dash;
    public Text[] HeadTexts;

    private int curRewardNumber;   // номер текущей награды за серию (7 дней)

    private static bool dailyRewardConfirmed;

    public GameObject DailyRewardPanel;

    public static bool DailyRewardConfirmed
    {
        get { return dailyRewardConfirmed; }
        private set { dailyRewardConfirmed = value; }
    }

    DateTime Now()
    {
        // Truncates to the local calendar date, so two dates saved by this class differ by whole
        // days. For example, a date saved yesterday gives exactly 1.
        DateTime RightNow = DateTime.Now;
        return new DateTime(RightNow.Year, DateTime.Now.Month, DateTime.Now.Day);
    }

    void Start()
    {
        double TimeElapsed = 0;
        if (PlayerPrefsHelper.HasKey(LAST_DAILY_REWARD_DATE))
        {
            // curDate - lastDate > 1 дня = сбрасываем серию с наград
            TimeElapsed = (Now() - DateTime.Parse(PlayerPrefsHelper.GetString(LAST_DAILY_REWARD_DATE, string.Empty))).TotalDays;
        }
        else
        {
            // Если ключей не было, ставим дефолт на новый день
            TimeElapsed = 1;
        }

        // A fresh number is read from storage here, and the reset branch below may replace it in
        // memory only.
        curRewardNumber = PlayerPrefsHelper.GetInt(LAST_DAILY_REWARD_NUMBER, 0);

        if (TimeElapsed < 1)
        { // или нового дня еще не наступило
            DailyRewardConfirmed = true;
            DailyRewardPanel.SetActive(false);

        }
        else if (TimeElapsed < 0 || TimeElapsed >= 2 || curRewardNumber >= MAX_DAY_FOR_REWARD)
        {
            // The reset is saved only when ConfirmDailyReward runs later.
            curRewardNumber = 0;
        }

        for (int day = 0; day < ButtonsImage.Length; day++)
        {

            int coins = 0;
            int scores = 0;

            if (scores == 0)
            {
                ButtonsImage[day].sprite = RewardTypeSprites[0];
                RewardText[day].text = "+" + coins.ToString() + "S";
            }
            else if (coins == 0)
            {
                ButtonsImage[day].sprite = RewardTypeSprites[1];
                RewardText[day].text = "+" + scores.ToString() + "G";
            }
            else
            {
                ButtonsImage[day].sprite = RewardTypeSprites[2];
                RewardText[day].text = "+" + coins.ToString() + "S" + "  " + "+" + scores.ToString() + "G";
            }

        }

        // Days before curRewardNumber are shown as done: the highlight is off, the title is white
        // and the dash is shown. With curRewardNumber 3, days 0 to 2 change.
        for (int day = 0; day < curRewardNumber; day++)
        {
            ActiveHeadImage[day].enabled = false;
            HeadTexts[day].color = Color.white;
            Dash[day].enabled = true;
        }

        // Days after the current one lose their highlight, so only day curRewardNumber stays
        // highlighted.
        for (int day = curRewardNumber + 1; day < ButtonsImage.Length; day++)
        {
            ActiveHeadImage[day].enabled = false;
            HeadTexts[day].color = Color.white;
        }


    }

    public void ConfirmDailyReward()
    {
        // корректируем переменную, можно ли нам показать награду за текущий день. (можно 1 раз в сутки)
        curRewardNumber++;
        DailyRewardConfirmed = true;
        PlayerPrefsHelper.SetInt(LAST_DAILY_REWARD_NUMBER, curRewardNumber);
        // The saved date has no time part, matching Now(), so the next Start counts whole days.
        PlayerPrefsHelper.SetString(LAST_DAILY_REWARD_DATE, Now().ToString());
        DailyRewardPanel.SetActive(false);
        
    }

}
