/*
 * Registers itself as the TrainSpawnManager instance, selects prefab index 0 and reports that
 * choice to analytics.
 */
using UnityEngine;

public class TutorialTrainSpawner : TrainSpawnManager
{
    private void Awake()
    {
        TrainSpawnManager.Instance = this;

        string lastTrain = Stats.GetGameTrain();
        Debug.Log("LoadTrain=" + lastTrain);
        

        currentPrefab = 0;

        AnalyticsGame.SelectTrain(currentPrefab);
    }
}
