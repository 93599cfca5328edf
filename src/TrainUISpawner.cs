/*
 * Builds the 21 train selection entries and owns the current selection. Start loads
 * InterfaceTrain_1 to InterfaceTrain_21, gives each its 0-based index and then selects entry 0.
 * Every selection sets CurTrain, raises eventSelect for ParamsTrain, TrainModelSpawner and other
 * listeners, and fires "ClickTrainUp". Instance is set in OnEnable so that listeners enabled later
 * can subscribe.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

public class TrainUISpawner : MonoBehaviour
{
	const string DEFAULT_PATH = "MenuPrefabs/InterfaceTrains/InterfaceTrain_";
	[SerializeField]
	private Transform target;
	[HideInInspector]
	public int CurTrain;
	private List<GameObject> MenuTrainsInterface = new List<GameObject>();
	public static TrainUISpawner Instance;

	private void OnEnable ()
	{
		Instance = this;
	}

	void Start ()
	{
		for (int i = 1; i <= 21; i++) {
			SpawnItem (i);
		}
		// Spawned ParamsTrain entries subscribe in their OnEnable during Instantiate, so they
		// already receive this first selection.
		ClickTrain (0);
	}

	/**
     * @brief LOAD IU Trains Interface to Container
     */

	public void SpawnItem (int i)
	{
		//loading interface trains
		GameObject prefab = Resources.Load<GameObject> (DEFAULT_PATH + i);
		if (prefab == null) {
			Debug.LogError ("Ошибка загрузки из Resources = " + i);
		}
		prefab = Instantiate (prefab);
		// Only entries with uiMenuTrain are parented under target; others stay at the scene root
		// but are still tracked.
		if (prefab.GetComponent<uiMenuTrain> ()) {
			prefab.GetComponent<uiMenuTrain> ().Index = i - 1;
			prefab.transform.SetParent (target.transform, false);
		}
		if (prefab.GetComponent<ParamsTrain> ()) {
			prefab.GetComponent<ParamsTrain> ().Index = i - 1;
		}
		MenuTrainsInterface.Add (prefab);
	}

    /// <summary> клик по кнопке пользователя </summary>
    public void ClickTrain(int i)
    {
        CurTrain = i;

        eventSelect.Invoke(i);
        EventAgregator.Invoke("ClickTrainUp");
    }

    /// <summary>
    /// Re-raises the current selection without changing it.
    /// </summary>
    public void ClickTrain()
    {

        eventSelect.Invoke(CurTrain);
        EventAgregator.Invoke("ClickTrainUp");
    }


    [Serializable]
	public class SelectTrainEvent : UnityEvent<int>
	{
	}

	public SelectTrainEvent eventSelect;
	/**
     * @brief Next Train in Interface
     */
	/// <summary> следующий поезд </summary>
	public void NextTrain ()
	{
		// Wraps around: with 21 entries, index 20 steps to 0.
		if (CurTrain < MenuTrainsInterface.Count - 1) {
			CurTrain++;
			ClickTrain (CurTrain);
		} else {
			CurTrain = 0;
			ClickTrain (CurTrain);
		}
	}

	/**
     * @brief Previous Train in Interface
     */
	/// <summary>предыдущий поезд </summary>
	public void PrevTrain ()
	{
		if (CurTrain > 0) {
			CurTrain--;
			ClickTrain (CurTrain);
		} else {
			CurTrain = MenuTrainsInterface.Count - 1;
			ClickTrain (CurTrain);
		}
	}

	void OnDestroy ()
	{
		MenuTrainsInterface.ForEach (delegate(GameObject tempPrefab) {
			DestroyImmediate (tempPrefab, true);
			Resources.UnloadAsset (tempPrefab);
		});
	}
}
