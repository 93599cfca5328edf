/*
 * A rewarded-video button used during gameplay. ShowWindow reveals it with a coin amount, but only
 * when the device is online and an ad is ready. Pressing it plays the ad, or in the editor
 * finishes at once. The ad's Success event, subscribed only while enabled, calls FinishReward.
 * That runs the caller's Success callback and the coin countdown, hides the button and, unless
 * anchored, resumes the game. anchor chooses between setting the RectTransform width to 150 or 0
 * and toggling the whole GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class RewardGameplay : MonoBehaviour {

    public Text coins;
    public Action Success;
    void Awake()
    {
        // Starts hidden until ShowWindow finds an ad ready.
        HideReward();
    }

    void OnEnable()
    {
        AMEvents.Ad.RewardedVideo.Success += FinishReward;
    }

    void OnDisable()
    {
        AMEvents.Ad.RewardedVideo.Success -= FinishReward;
    }

    public int nowCoins;

    public bool anchor;

    public void ShowWindow(int coins)
    {
        // A zero or negative amount leaves the button as it is.
        if (coins > 0)
        {
            if (GarraRo.AMNetwork.IsConnected())
            {
                if (AMEvents.Ad.RewardedVideo.IsReady())
                {
                    // The coin label is optional; a missing Text is skipped.
                    if(this.coins)
                    {
                        this.coins.text = coins.ToString();
                    }
                    if (anchor)
                    {
                        GetComponent<RectTransform>().sizeDelta = new Vector2(150, GetComponent<RectTransform>().sizeDelta.y);
                    }
                    else 
                    {
                        gameObject.SetActive(true);
                    }

                    GetComponent<Button>().enabled = true;
                    nowCoins = coins;
                }
                else
                {
                    HideReward();
                }
                    
            }
            else
            {
                HideReward();
            }
        }
    }

    public void HideReward()
    {
        if (anchor)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(0, GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            gameObject.SetActive(false);
        }
		GetComponent<Button>().enabled = false;
    }

    public void GetReward()
    {
        SoundPlayer.Instance.PlayClick();

        if (Application.isEditor)
        {
            FinishReward();
        }   
        else
        {
            AMEvents.Ad.RewardedVideo.Show();
            AnalyticsGame.Reward_video_Show();

            InAppSubway.Instance.RestartAds();
        }

        AnalyticsGame.Reward_video_Show();
    }

    void FinishReward(int Reward = 0)
    {
        AnalyticsGame.Reward_video_Success();
        Success();
        StartCoroutine("Lerp", nowCoins);

		HideReward();

		if(!anchor)
		{
    		// Only the non-anchored button pauses the game, so only it resumes play and restores
    		// normal time.
    		NGameMenu.Instance.OnPlayBackButton_Click ();
    		EndGameNextButton.Instance.OnResume();

    		Time.timeScale = 1;
		}

     
    }

    IEnumerator Lerp(int coins)
    {
        SoundPlayer.Instance.Play("cashier", 0.8f);

        // Uses unscaled time so the two-second countdown runs while the game is paused; with 100
        // coins at 0.5 s, lerpTimer is 1 - 1.5/2 = 0.25 and the label shows "+75".
        float timeCount = Time.unscaledTime + 2f;
        float lerpTimer;

        while (Time.unscaledTime < timeCount)
        {
            lerpTimer = (timeCount - Time.unscaledTime) / 2f;
            lerpTimer = 1 - lerpTimer;

            if (this.coins)
            {
                this.coins.text = "+" + (int)Mathf.Lerp(coins, 0, lerpTimer);
            }

            yield return null;
        }

        if (this.coins)
        {
            this.coins.text = "+0";
        }
    }
}
