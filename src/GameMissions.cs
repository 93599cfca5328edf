using System.Collections.Generic;
using UnityEngine;

// Ежедневные миссии: все задания (по умолчанию дочерние BaseTask) и задания на сегодня.
// Живет между сценами: в геймплее задания на сегодня подписываются на события игры.
public class GameMissions : MonoBehaviour
{
    public static GameMissions Instance;

    [Header("Все задания:")]
    public List<BaseTask> AllTasks = new List<BaseTask>();

    [Header("Задания на сегодня:")]
    public List<BaseTask> CurrentTasks = new List<BaseTask>();

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        if (AllTasks.Count == 0)
        {
            AllTasks.AddRange(GetComponentsInChildren<BaseTask>(true));
        }
    }

    public void ActivateMissions()
    {
        foreach (BaseTask task in CurrentTasks)
        {
            task.SubscribeMission();
        }
    }

    public void DiactivateMissions()
    {
        foreach (BaseTask task in CurrentTasks)
        {
            task.DisubscribeMission();
        }
    }
}
