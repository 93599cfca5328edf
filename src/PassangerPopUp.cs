/*
 * Shows passenger pop-ups from events: entering a station shows that station's localized name, and
 * exit-train events open or close a warning panel. It listens only while enabled, and localizes
 * the line name once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassangerPopUp : MonoBehaviour
{

    public string[] NameStations;
    public string NameLine;
    public Text StationUI;
    public Text LineUI;
    public GameObject PopUpStation;
    public GameObject PopUpWarningTrain;

    void OnEnable()
    {
        EventAgregator.AddListener("PopUpEnterStation", new EventHandlerArg(SetCurrentStation));
        EventAgregator.AddListener("PopUpExitTrain", new EventHandler(SetWarning));
        EventAgregator.AddListener("PopUpExitTrainClose", new EventHandler(CloseWarning));
    }

    void Start()
    {
        LineUI.text = string.Empty + Localizator.GetString(NameLine);
    }

    void OnDisable()
    {
        // Unsubscribes with new delegates built from the same methods, mirroring OnEnable so no
        // handlers stay registered while disabled.
        EventAgregator.RemoveListener("PopUpEnterStation", new EventHandlerArg(SetCurrentStation));
        EventAgregator.RemoveListener("PopUpExitTrain", new EventHandler(SetWarning));
        EventAgregator.RemoveListener("PopUpExitTrainClose", new EventHandler(CloseWarning));
    }

    void SetCurrentStation(object param)
    {
        // The event argument must be a boxed int that is a valid index into NameStations.
        int numberStation = (int) param;
        StationUI.text = Localizator.GetString(NameStations[numberStation]);
        PopUpStation.SetActive(true);
    }

    void SetWarning()
    {
        PopUpWarningTrain.SetActive(true);     
    }

    void CloseWarning()
    {
        PopUpWarningTrain.SetActive(false);
    }
}
