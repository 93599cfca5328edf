/*
 * Exposes a singleton set in Awake. Unless FirstLaunchManager reports that a tutorial is needed,
 * it hides the load screen and runs the daily bonus check through DailyBonusManager.
 */
using UnityEngine;

public class ConnectManager : MonoBehaviour {
    public GameObject LoadScreen;
    public DailyBonusManager db;
    public static ConnectManager Instance;

	void Awake ()
	{
        Instance = this;
        // Requires FirstLaunchManager.Instance to be assigned before this Awake runs.
        if(!FirstLaunchManager.Instance.NeedTutor)
        {
            LoadScreen.SetActive(false);
            CheckConnection();
        }

    }

    public void CheckConnection()
    {
        db.CheckBonus();
    }

    public void Close()
    {
        LoadScreen.SetActive(false);
    }
}
