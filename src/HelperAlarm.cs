using UnityEngine;

// Предупреждение с крестиком (нет соединения / магазин недоступен): окно на пару секунд и звук.
public class HelperAlarm : MonoBehaviour
{
    public static HelperAlarm Instance;
    public GameObject AlarmWindow;
    public float ShowTime = 2f;

    void Awake()
    {
        Instance = this;
    }

    public void CrossAlarm()
    {
        AlarmWindow.SetActive(true);
        SoundPlayer.Instance.Play("ticket_negative");
        CancelInvoke("Hide");
        Invoke("Hide", ShowTime);
    }

    void Hide()
    {
        AlarmWindow.SetActive(false);
    }
}
