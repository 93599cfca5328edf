/*
 * Sends the time the current level has run, in whole seconds, to the win or fail analytics event
 * with the current spawner.
 */
using UnityEngine;

public class TimeGame : MonoBehaviour
{
    private float totalTime;

    // Use this for initialization
    void Start()
    {
        totalTime = 0f;
    }

    public void SaveTime(bool Win)
    {
        totalTime = Time.timeSinceLevelLoad;
        if (Win)
        {
            // The cast truncates: 83.7 seconds is sent as 83.
            AnalyticsGame.SessionLevel((int)totalTime, TrainSpawnManager.currentSpawner);
        
        }
        else
        {
            AnalyticsGame.SessionLevelFail((int)totalTime, TrainSpawnManager.currentSpawner);

        }
        CDebug.Log("TimeSessionSec = " + (int)totalTime);
    }
    
}
