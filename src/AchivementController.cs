using System.Collections.Generic;
using UnityEngine;

// Достижения: прогресс и открытие хранятся в PlayerPrefsHelper ("Achiv_<ключ>", "Achiv_<ключ>_done").
// SetAchiv(key) - шаг +1, SetAchiv(key, n) - шаг +n. Открывается один раз, при достижении цели.
public class AchivementController : MonoBehaviour
{
    public static AchivementController Instance;

    public class Achiv
    {
        public string key;
        public int target;
        public int current_progress;
        public bool unlocked;
    }

    // Цель для каждого ключа, который используют вызывающие
    private static readonly Dictionary<string, int> targets = new Dictionary<string, int>
    {
        { "designer", 1 },          // покрасить поезд
        { "savior", 1 },            // выиграть мини-игру аварии
        { "rebel", 1 },             // паника пассажиров во время аварии
        { "blackout", 1 },          // 10 секунд стоять вне станции
        { "infractor", 1 },         // первый штраф
        { "anarchist", 50 },        // штрафов всего
        { "shaker", 10 },           // резких торможений
        { "depot_chief", 5 },       // купленных поездов
        { "young_explorer", 20 },   // разных посещённых станций
        { "exemplary_driver", 10 }, // поездок без штрафов
        { "favorite_train", 20 },   // поездок на одном поезде
    };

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

    public void SetAchiv(string key)
    {
        SetAchiv(key, 1);
    }

    public void SetAchiv(string key, int count)
    {
        if (!targets.ContainsKey(key))
        {
            Debug.LogWarning("Achivement: неизвестный ключ " + key);
            return;
        }
        Achiv achiv = GetAchiv(key);
        achiv.current_progress += count;
        PlayerPrefsHelper.SetInt("Achiv_" + key, achiv.current_progress);

        if (!achiv.unlocked && achiv.current_progress >= achiv.target)
        {
            achiv.unlocked = true;
            PlayerPrefsHelper.SetBool("Achiv_" + key + "_done", true);
            Debug.Log("Achivement unlocked: " + key);
        }
    }

    public Achiv GetAchiv(string key)
    {
        int target;
        if (!targets.TryGetValue(key, out target))
        {
            Debug.LogWarning("Achivement: неизвестный ключ " + key);
            target = 1;
        }
        return new Achiv
        {
            key = key,
            target = target,
            current_progress = PlayerPrefsHelper.GetInt("Achiv_" + key, 0),
            unlocked = PlayerPrefsHelper.GetBool("Achiv_" + key + "_done")
        };
    }
}
