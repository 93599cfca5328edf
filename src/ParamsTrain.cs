/*
 * Holds one train's menu stats and answers the selection event from TrainUISpawner. Every instance
 * listens, but only the one whose Index equals the selected index sends its name, its top speed
 * reduced by damage, its power, weight, capacity and type to InfoTrainsData and TrainStatistic.
 * Because OnEnable reads TrainUISpawner.Instance, that spawner must be enabled first.
 */
using UnityEngine;
using UnityEngine.Events;

public class ParamsTrain : MonoBehaviour
{
    //------------------------------------
    [Header("Наименование модели:")]
    public string NameTrain;
    [Header("Если имя нужно локализовать то ставим галку и выше пишем ключ:")] 
    public bool NameNeedLocalize = false;
    [Header("МAX Скорость:")]
    public float MaxSpeed;
    [Header("MAX Мощность:")]
    public float MaxOutPut;
    [Header("Вес:")]
    public float Weight;
    [Header("Пассажировместимость:")]
    public float PeopleCapacity;

	[HideInInspector]
	public int Index;
	private float CurMaxSpeed;
	public string TypeTrain;
	/// <summary>
	/// Loading Params Train Menu by Index
	/// </summary>
	//------------------------------------
	void Start ()
	{
        // When the flag is set, NameTrain holds a localization key and is replaced by its
        // translation once.
        if(NameNeedLocalize) NameTrain = Localizator.GetString(NameTrain);
	}
    //------------------------------------
    void OnEnable ()
	{
		TrainUISpawner.Instance.eventSelect.AddListener (OnClickResult);
	}

    //------------------------------------
    void OnDisable ()
	{
		TrainUISpawner.Instance.eventSelect.RemoveListener (OnClickResult);
	}

    //------------------------------------
    public void OnClickResult (int i)
	{
		// Computed on every instance for every selection; for example, MaxSpeed 120 with 30 damage
		// gives 90.
		CurMaxSpeed = MaxSpeed - Stats.GetDamageTrain (NameTrain);
		if (i == Index) {

            if ((InfoTrainsData.Instance != null)) {
                InfoTrainsData.Instance.SetInfo(NameTrain, CurMaxSpeed, MaxOutPut, Weight, PeopleCapacity, TypeTrain);
            } else {
                Debug.LogError("InfoTrainsData Not Found");
            }
            if ((TrainStatistic.Instance != null)) {
                TrainStatistic.Instance.SetTrain(NameTrain, CurMaxSpeed, MaxOutPut, Weight, PeopleCapacity);
            } else {
                Debug.LogError("TrainStatistic Not Found");
            }
		}
	}
}
