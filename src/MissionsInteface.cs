/*
 * Shows the mission-complete popup and handles its doubled reward. SetInformation fills the popup
 * and opens the reward window via RewardGameplay. When that window reports Success, FinishReward
 * starts LerpReward, which adds reward.nowCoins to Stats a second time and counts the shown amount
 * up to double over two seconds. Start registers the singleton and activates missions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MissionsInteface : MonoBehaviour
{
    public static MissionsInteface Instance;

    public GameObject WindowTask;
    public Text Description;
    public Text Gold;
    public RewardGameplay reward;
    
  
    void OnEnable()
    {
        reward.Success += FinishReward;
    }

    void OnDisable()
    {
        reward.Success -= FinishReward;
    }


    void Start ()
	{
        Instance = this;

        //активируем миссии только если загрузили геймплей (глобальная менюшка грузит снаружи)
		if (GameMissions.Instance != null)
        {
            GameMissions.Instance.ActivateMissions();
        }  
	}

    public void DisableScene()
    {
        if (DataGraphManager.Instance != null)
        {
            DataGraphManager.Instance.SaveGameData();
        }

        //отключение миссий нужно делать в конце, сначала сохраняем все статы, затем миссии, ибо до сохранения миссий сначала почему то сохраняются все статы
        if (GameMissions.Instance != null)
        {
            GameMissions.Instance.DiactivateMissions();
        }

        AnalyticsGame.Depo();
    }

    public void SetInformation(string des, int gold)
    {
        Description.text = des;
        Gold.text = "+" + gold;
        // Turning the window off and then on re-runs its OnDisable and OnEnable handling even if
        // it was already open.
        WindowTask.SetActive(false);
        WindowTask.SetActive(true);
        reward.ShowWindow(gold);
    }

    IEnumerator LerpReward(int coins)
    {
        Stats.Gold += reward.nowCoins;
        SoundPlayer.Instance.Play("cashier", 0.8f);
        float finishTime = Time.unscaledTime + 2f;

        while (Time.unscaledTime < finishTime)
        {
            // Unscaled time keeps the count running while the game is paused; with nowCoins 10 and
            // coins 20, one second in gives progress 0.5 and shows +15.
            float progress = (finishTime - Time.unscaledTime) / 2f;
            progress = 1 - progress;
            Gold.text = "+" + (int)Mathf.Lerp(reward.nowCoins, coins, progress);

            yield return null;
        }


        Gold.text = "+" + coins;
    }

    public void FinishReward()
    {
        StartCoroutine("LerpReward", reward.nowCoins * 2);
    }
}
