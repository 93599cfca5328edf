/*
 * Hides the light buttons for trains listed in TrWithoutLight and moves the brake button into the
 * place of the second light button. The static events pass light button presses to whoever
 * subscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchCabine : MonoBehaviour
{
    public static SwitchCabine Instance;

    [Header("На каких поездах мы отключаем панель:")]
    public string[] TrWithoutLight;

    public Image[] LightsBtns;
    public RectTransform BreakForceBtn;

    public delegate void LightCabine();
    public static event LightCabine LightEvent = delegate { };

    public delegate void LightTrain();
    public static event LightTrain CabineLEvent = delegate { };

    public delegate void StartLight();
    public static event StartLight StartEvent = delegate { };
    void Start ()
    {
        Instance = this;
        // Runs the train check 0.4 seconds after Start rather than inside it.
        Invoke("Re", 0.4f);
    }

    void Re() {
        CheckIdTrain();
    }

    public void ActionLight()
    {
        LightEvent();
    }

    public void ActionCabineLight()
    {
        CabineLEvent();
    }

    public void StartLightCab() {
        StartEvent();
    }

    /// <summary>
    /// Compares the player's train name with each entry; a match stops the loop with canActive
    /// false. An empty array leaves the buttons enabled.
    /// </summary>
    public void CheckIdTrain()
    {
        bool canActive = true;
        foreach (string currentTrain in TrWithoutLight)
        {
            if (currentTrain == Train.player.NameTrain)
            {
                DisableLight();
                canActive = false;
                break;
            }
            canActive = true;
        }
        SetBtns(canActive);        
    }

    private void DisableLight()
    {
        //выключаем кнопки и перетаскиваем кнопку тормоза в позицию переключателя фар.  
        BreakForceBtn.anchoredPosition = LightsBtns[1].rectTransform.anchoredPosition;
        // Copies the world position of LightsBtns[1], so the array needs at least two entries.
        BreakForceBtn.transform.position = new Vector3(LightsBtns[1].rectTransform.transform.position.x, LightsBtns[1].rectTransform.transform.position.y, LightsBtns[1].rectTransform.transform.position.z);        
    }

    /// <summary>
    /// Turning off both the Image and raycastTarget hides each button and stops it from taking
    /// clicks.
    /// </summary>
    private void SetBtns(bool res)
    {
        foreach (var item in LightsBtns)
        {
            item.enabled = res;
            item.raycastTarget = res;
        }
    }
}
