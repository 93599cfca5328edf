/*
 * HUD for the next signal. Each physics step in the Game state, it measures the distance from the
 * player's front point to curTarget and colours the distance text. It also lights the image for
 * the signal state and shows the zone limit for that state. The interface is hidden outside the
 * Game state or once the game reports it has finished, and Awake picks the unit handler from the
 * stored metric.
 */
using UnityEngine;
using UnityEngine.UI;

public class SemaphoreController : MonoBehaviour
{
    public static SemaphoreController Instance;
    [Header("Объект интерфейса Семафоров:")]

    public Text SpeedNextSem;
    public GameObject WarningLimitObj;
    public GameObject Interface;
    public UITweener TweenSem;
    public GameObject greenSemImage, orangeSemImage, redSemImage;
    public Text DistanceText;
    public Color32 GreenColor;
    public Color32 RedColor;
    [Header("Точка семафора которая начинает следующий круг:")]
    public int ResetIndex;
    [Header("Текущая заданная скорость на перегоне:")]
    public float CurrentLimit;
    public SemItem curTarget;
    string textKoef;
    public int curDist;
    public int index;

    /// <summary>
    /// Turns on only the image for the given state. Any other state leaves the images unchanged but
    /// still refreshes the limit text from curTarget, so curTarget must be set.
    /// </summary>
    private void SetSemColor(SemItem.State stateSem)
    {
        switch (stateSem)
        {
            case SemItem.State.Green:
                greenSemImage.SetActive(true);
                orangeSemImage.SetActive(false);
                redSemImage.SetActive(false);
                break;
            case SemItem.State.Orange:
                greenSemImage.SetActive(false);
                orangeSemImage.SetActive(true);
                redSemImage.SetActive(false);
                break;
            case SemItem.State.Red:
                greenSemImage.SetActive(false);
                orangeSemImage.SetActive(false);
                redSemImage.SetActive(true);
                break;
        }
        // The cast truncates, so a limit of 59.9 shows as 59.
        SpeedNextSem.text = string.Empty + (int)curTarget.GetZoneLimit(curTarget.stateSem);

    }


    /// <summary>
    /// Registers this instance unconditionally, so the last one to wake replaces any earlier one.
    /// </summary>
    void Awake()
    {
        Instance = this;
        if (Stats.GetMetric() == 1.65f)
            SetMPH();
        else
            SetKMH();

    }

    void OnEnable()
    {
        EventAgregator.AddListener("KphActive", SetKMH);
        EventAgregator.AddListener("MphActive", SetMPH);
    }

    public void UpdateLimit()
    {
        SpeedNextSem.text = string.Empty + (int)curTarget.GetZoneLimit(curTarget.stateSem);
    }

    void OnDisable()
    {

        EventAgregator.RemoveListener("KphActive", SetKMH);
        EventAgregator.RemoveListener("MphActive", SetMPH);
    }

    void FixedUpdate()
    {
        // Reads NGameMenu.Instance and GameController.Instance without null checks, so both must
        // exist.
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
        {

            if (curTarget)
            {
                // Truncated to whole units: 29.9 counts as 29 and turns the text red.
                curDist = (int)Vector3.Distance(Train.player.PointFront.transform.position, curTarget.transform.position);

                if (curDist < 30)
                {
                    DistanceText.color = RedColor;
                }
                else
                {
                    DistanceText.color = GreenColor;
                }



                SetSemColor(curTarget.stateSem);
                // Nothing in this class switches the warning off again once curDist drops below
                // 50.
                if (curDist < 50)
                {
                    WarningLimitObj.SetActive(true);
                }


            }

            // Written even without curTarget, in which case it shows the last distance measured.
            DistanceText.text = string.Empty + curDist + "m";

            if (!GameController.Instance.FinishStatus)
            {
                Interface.SetActive(true);
            }
            else
            {
                Interface.SetActive(false);
            }
        }
        else
        {
            Interface.SetActive(false);
        }

    }

    public void SetKMH()
    {
        textKoef = "";
    }

    public void SetMPH()
    {
        textKoef = "";
    }
}
