using UnityEngine;

// Первый запуск: пока обучение не начато (и игрок ещё не доходил до выбора поезда,
// MenuController пишет туда "firstLaunch"), игра отправляет в обучение.
public class FirstLaunchManager : MonoBehaviour
{
    public const string TutorialScene = "tutorial";
    private const string TutorialStartedKey = "TutorialStarted";

    private static FirstLaunchManager instance;

    // ConnectManager спрашивает в своём Awake: объект находим или создаём сразу
    public static FirstLaunchManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = FindObjectOfType<FirstLaunchManager>();
                if (!instance)
                {
                    new GameObject("FirstLaunchManager").AddComponent<FirstLaunchManager>();
                }
            }
            return instance;
        }
    }

    public bool NeedTutor
    {
        get
        {
            return !PlayerPrefsHelper.GetBool(TutorialStartedKey) && !PlayerPrefsHelper.HasKey("firstLaunch");
        }
    }

    void Awake()
    {
        if (instance && instance != this)
        {
            Destroy(this);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // В меню при NeedTutor ConnectManager не убирает экран загрузки: отсюда сразу в обучение.
        if (NeedTutor)
        {
            StartTutorial();
        }
    }

    public void StartTutorial()
    {
        Debug.Log("FirstLaunchManager: старт обучения");
        PlayerPrefsHelper.SetBool(TutorialStartedKey, true);
        Stats.needTutor = true;
        CustomLevelLoader.LoadLevel(TutorialScene);
    }
}
