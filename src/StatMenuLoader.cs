/*
 * Holds inspector references to the statistics menu texts, rank images and level fill bar, plus a
 * transfer state chosen in the inspector, and logs a message whenever the component is enabled or
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class StatMenuLoader : MonoBehaviour {

    public enum transferState { tickets, passangers, none }

    [Header("UI:")][Space(10)]
    public Text PassangersUI;
    public Text TicketsUI;
    public Text TripsUI;
    [Space(10)]
    public Text MainLevel;
    public Text CurrentPoints;
    public Text TargetPoints;
    public Text CurrentRank;
    public Text NextRank;
    public Image[] PlayerImage;
    public Image FillLevel;

    [Header("States Status:")][Space(10)]
    public transferState state;

    bool activated = false;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void StartCounters() {

    }
    void OnEnable() {
        CDebug.Log("включили");
    }
    void OnDisable() {
        CDebug.Log("выключили");
    }
}
