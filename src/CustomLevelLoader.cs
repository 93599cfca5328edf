using UnityEngine;
using UnityEngine.SceneManagement;

// Грузит сцену асинхронно и держит её до разрешения активации:
// показывает экран загрузки сцены (в меню - ConnectManager.LoadScreen), и сцену активирует
// его LoadProgressBar, когда заполнит полосу; без экрана загрузки сцена активируется сразу.
public class CustomLevelLoader : MonoBehaviour
{
    public static CustomLevelLoader Instance;

    public AsyncOperation levelAsync;

    // Прогресс от 0 до 1: async-загрузка без активации останавливается на 0.9,
    // поэтому 0.9 считаем за 1 (LoadProgressBar ждёт 1, чтобы разрешить активацию).
    public static float Progress
    {
        get
        {
            if (!Instance || Instance.levelAsync == null)
            {
                return 0f;
            }
            if (Instance.levelAsync.isDone)
            {
                return 1f;
            }
            return Mathf.Clamp01(Instance.levelAsync.progress / 0.9f);
        }
    }

    void Awake()
    {
        if (Instance && Instance != this)
        {
            Destroy(this);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void LoadLevel(string nameScene)
    {
        if (!Instance)
        {
            Instance = FindObjectOfType<CustomLevelLoader>();
            if (!Instance)
            {
                new GameObject("CustomLevelLoader").AddComponent<CustomLevelLoader>();
            }
        }

        Debug.Log("CustomLevelLoader: загрузка сцены " + nameScene);
        Instance.levelAsync = SceneManager.LoadSceneAsync(nameScene);
        if (ConnectManager.Instance)
        {
            ConnectManager.Instance.LoadScreen.SetActive(true);
        }
        Instance.levelAsync.allowSceneActivation = !FindObjectOfType<LoadProgressBar>();
    }
}
