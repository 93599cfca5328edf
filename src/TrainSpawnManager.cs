/*
 * Prepares a level's trains. Awake loads the player head-car, carriage and bot prefabs from
 * Resources by the train name held in Stats, reports the prefab and line indices to analytics, and
 * randomly disables bot spawners according to the traffic setting. Start then spawns the player
 * train, but only in CharacterMode.Empty, which is also the only mode where the head-car prefab is
 * loaded. OnDisable releases assets that are no longer referenced.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainSpawnManager : MonoBehaviour
{
    public static TrainSpawnManager Instance;
    /// <summary>
    /// Static, so the spawned train's name stays readable without an instance; it is set in Start.
    /// </summary>
    public static string NameTrain;

    [Header("Тестовый выбор поездов:")]
    public bool TestSelect;
    public TestState TrainEditorSelect;
    public TrainSpawner spawner;
    public TrainSpawner toDepoSpawner;
    public MainTrain mainPrefab;
    public VagonTrain vagonPrefab;
    public MainTrain mainBotPrefab;

    public TrainSpawner currentTrainSpawner;
    /// <summary>
    /// Both indices default to -1, and Awake passes them to analytics as they stand.
    /// </summary>
    public static int currentSpawner = -1;
    public static int currentPrefab = -1;

    [Header("Тестовый выбор кол-ва ботов:")]
    public bool testBotsCount;
    public TestBotsCount botsCountEditorSelect;

    public List<TrainSpawner> botsSpawners;
    public string LoadTrainName;

    private void Awake()
    {
        Instance = this;
        LoadTrainName = Stats.GetGameTrain();

        string path = "GamePrefabs/PlayerTrains/" + LoadTrainName;
        if (Stats.CharacterMode == CharacterMode.Empty)
        {
            // A missing head-car or carriage prefab is only logged. Start then depends on
            // mainPrefab being loaded.
            mainPrefab = Resources.Load<MainTrain>(path);
            if (mainPrefab == null) { Debug.LogError("Ошибка загрузки префаба головного вагона=" + LoadTrainName); }
        }

        path = "GamePrefabs/PlayerVagons/Vagon_" + LoadTrainName;
        vagonPrefab = Resources.Load<VagonTrain>(path);
        if (vagonPrefab == null) { Debug.LogError("Ошибка загрузки префаба вагона=" + LoadTrainName); }

        path = "GamePrefabs/BotsTrains/" + LoadTrainName;
        mainBotPrefab = Resources.Load<MainTrain>(path);
        if (mainBotPrefab == null)
        {
            Debug.LogError("Ошибка загрузки префаба бота=" + LoadTrainName);
            // Only the bot prefab has a fallback path.
            path = "GamePrefabs/BotsTrains/81-714.2";
            mainBotPrefab = Resources.Load<MainTrain>(path);
        }

        AnalyticsGame.SelectTrain(currentPrefab);
        AnalyticsGame.SelectLine(currentSpawner);

        //Убираем ботов, в зависимости от настроек

        int countRemove = (int)(botsSpawners.Count / 3.0f * Stats.GetTraffic());
         int length = botsSpawners.Count - countRemove;
        // length is fixed before the loop starts. Random.Range excludes its upper bound, so each
        // pick falls within the shrinking list.
        for (int i = 0; i < length; i++)
        {
            int rInd = Random.Range(0, botsSpawners.Count);
            // The spawner is switched off before it leaves the list, so the list ends up holding
            // only the spawners that still spawn bots.
            botsSpawners[rInd].spawnBots = false;
            botsSpawners.RemoveAt(rInd);
        }
    }
    private void OnDestroy()
    {

    }
    private void Start()
    {
        if (Stats.CharacterMode == CharacterMode.Empty)
        {
            NameTrain = mainPrefab.NameTrain;
            // SpawnTrain returns the player Train, which is then activated.
            Train _player = spawner.SpawnTrain(mainPrefab, vagonPrefab);
            _player.gameObject.SetActive(true);
        }
    }
    private void OnDisable()
    {
        Resources.UnloadUnusedAssets();
    }
    private void Update()
    {
    }

    //Выбор тестового поезда от редакторе:
    private void LoadTestTrain()
    {
        // Maps the editor enum to a Resources train name. Values without a case fall back to
        // "81-717.2M".
        switch (TrainEditorSelect)
        {
            case TestState.tatraT3: LoadTrainName = "TatraT3"; break;
            case TestState.t_81_7172M: LoadTrainName = "81-717.2M"; break;
            case TestState.t_81_7175: LoadTrainName = "81-717.5"; break;
            case TestState.t_81_7175M: LoadTrainName = "81-717.5M"; break;
            case TestState.t_AYG27: LoadTrainName = "AYG-27"; break;
            case TestState.t_81_540: LoadTrainName = "81-540.1"; break;
            case TestState.t_81_740: LoadTrainName = "81-740"; break;
            case TestState.t_81_707: LoadTrainName = "81-707.E"; break;
            case TestState.t_81_720: LoadTrainName = "81-720"; break;
            case TestState.t_81_722: LoadTrainName = "81-722"; break;
            case TestState.t_BRC: LoadTrainName = "BRC-482"; break;
            case TestState.t_DKZ: LoadTrainName = "DKZ15"; break;
            case TestState.t_F76: LoadTrainName = "F76"; break;
            case TestState.t_Halloween: LoadTrainName = "81-717.6"; break;
            case TestState.t_Santa: LoadTrainName = "Santa"; break;
            case TestState.t_MF01: LoadTrainName = "MF-01"; break;
            case TestState.t_M200: LoadTrainName = "M200"; break;
            case TestState.t_R_68: LoadTrainName = "R-68"; break;
            case TestState.t_R160: LoadTrainName = "R-160"; break;
            case TestState.t_817021: LoadTrainName = "81-7021"; break;
            case TestState.t_2K19: LoadTrainName = "2K19"; break;

            default: LoadTrainName = "81-717.2M"; break;
        }
    }

    public enum TestState
    {
        tatraT3, t_81_7172M, t_81_7175, t_81_7175M, t_AYG27,
        t_81_540, t_81_720, t_81_740, t_81_707, t_81_722, t_DKZ,
        t_BRC, t_F76, t_R_68, t_R160, t_MF01, t_Halloween, t_Santa, t_M200, t_817021, t_2K19
    }
    public enum TestBotsCount { None, Low, Medium, High }
}
