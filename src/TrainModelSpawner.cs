/*
 * Builds the 3D menu models and shows the one that matches the current selection. On enable it
 * loads MenuTrain_1 to MenuTrain_21 from Resources into MenuTrains under PointSpawn, then listens
 * to TrainUISpawner's selection event. List position 0 holds MenuTrain_1, so positions line up
 * with TrainUISpawner.CurTrain. The chosen model is also sent with the "SetTrain" event.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainModelSpawner : MonoBehaviour
{
    public Transform PointSpawn;

    //--------------------------------------------------

    [Header("Порядок префабов должен совпадать с порядком префабов в TrainUISpawner.")]
    public  List<GameObject> MenuTrains = new List<GameObject>();

    public static TrainModelSpawner Instance;
    //------------------------------------------
    void OnEnable()
    {
        Instance = this;
        MenuTrains.Clear();
        for (int i = 1; i <= 21; i++)
        {
            SpawnItem(i);
        }
        // TrainUISpawner.Instance must already be set, so that spawner has to be enabled before
        // this one.
        TrainUISpawner.Instance.eventSelect.AddListener(OnClickedResult);
    }

    void OnDisable()
    {
        TrainUISpawner.Instance.eventSelect.RemoveListener(OnClickedResult);
    }

    /// <summary> создание префаба и заполнение по индексу </summary>
    public void SpawnItem(int i)
    {
        string path = "MenuPrefabs/ModelTrains/MenuTrain_" + i;
        var prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Debug.LogError("Ошибка загрузки из Resources = " + i);
        }
        var menuTrain = Instantiate(prefab);
        // MenuTrain.Index is 1-based here, unlike the 0-based indices that TrainUISpawner assigns.
        menuTrain.GetComponent<MenuTrain>().Index = i;
        menuTrain.transform.SetParent(PointSpawn.transform, false);
        MenuTrains.Add(menuTrain);
    }

    void OnDestroy()
    {
        MenuTrains.ForEach(delegate(GameObject tempPrefab) { DestroyImmediate(tempPrefab, true); Resources.UnloadAsset(tempPrefab); });
    }

    /// <summary> получение события от  TrainUISpawner </summary>
    public void OnClickedResult(int i)
    {
        foreach (GameObject go in MenuTrains)
        {
            go.SetActive(false);
        }
        // The event argument is ignored and CurTrain is read instead. ClickTrain sets CurTrain
        // before raising the event, so both agree.
        MenuTrains[TrainUISpawner.Instance.CurTrain].SetActive(true);
        EventAgregator.Invoke("SetTrain", MenuTrains[TrainUISpawner.Instance.CurTrain]);
    }

    public void InvokeResult()
    {
        Invoke("DelayResult", 1f);
    }

    /// <summary>
    /// Same toggle as a selection, one second after InvokeResult, but without the "SetTrain" event.
    /// </summary>
    void DelayResult()
    {
        foreach (GameObject go in MenuTrains)
        {
            go.SetActive(false);
        }
        MenuTrains[TrainUISpawner.Instance.CurTrain].SetActive(true);
    }
}
