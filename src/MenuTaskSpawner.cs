/*
 * Picks and restores the day's missions from GameMissions.Instance.AllTasks. SpawnNewTasks resets
 * every mission, then draws MaxTasksPerDay of them at random without repeats, marks each as
 * picked, rolls its target and localizes it. LoadMissions instead rebuilds the list from the
 * picked markers saved earlier. Both fill GameMissions.Instance.CurrentTasks, show the count in
 * NumTasks and, after 0.4 seconds, build one UI row per task through TaskScrollSpawner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuTaskSpawner : MonoBehaviour {

    [Header("Сколько заданий в день максимум может быть:")]
    public int MaxTasksPerDay;
    public List<BaseTask> UnsortedTasks;

    public Text NumTasks;

    int AvailaibleTasks;

    private void Start()
    {
        if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot")
        {
            MaxTasksPerDay = 7;
        }
    }
 
    public void SpawnNewTasks()
    {
        UnsortedTasks.Clear();
        for (int i= 0; i < GameMissions.Instance.AllTasks.Count; i++)
        {
            GameMissions.Instance.AllTasks[i].ResetMission(GameMissions.Instance.AllTasks[i].id);
        }

        for (int i = 0; i < GameMissions.Instance.AllTasks.Count; i++)
        {
            UnsortedTasks.Add(GameMissions.Instance.AllTasks[i]);
        }

        ResortAvaliableTasks();
    }

    void ResortAvaliableTasks()
    {
        GameMissions.Instance.CurrentTasks.Clear();
        for (int i = 0; i< MaxTasksPerDay; i++)
        {
            // Each drawn task is removed from UnsortedTasks at the end of the pass, which keeps
            // the draw free of repeats; with 10 tasks and 3 per day, the range shrinks from 10 to
            // 9 to 8.
            int numTask = Random.Range(0, UnsortedTasks.Count);
            UnsortedTasks[numTask].ResetMission(UnsortedTasks[numTask].id);
            GameMissions.Instance.CurrentTasks.Add(UnsortedTasks[numTask]);
            UnsortedTasks[numTask].SetMission(UnsortedTasks[numTask].id);
            // The ResetMission just above clears Inited, so the target is rolled and the text
            // localized here.
            if (!UnsortedTasks[numTask].Inited)
            {
                UnsortedTasks[numTask].SetMissionParams();
                UnsortedTasks[numTask].StartLoc();
            }
            UnsortedTasks.Remove(UnsortedTasks[numTask]);      
        }
        AvailaibleTasks = MaxTasksPerDay;
        NumTasks.text = string.Empty + AvailaibleTasks;

        Invoke("LoadInterface", 0.4f);
    }

    void LoadInterface()
    {
        for (int i = 0; i < GameMissions.Instance.CurrentTasks.Count; i++)
        {
            TaskScrollSpawner.Instance.SpawnItem(GameMissions.Instance.CurrentTasks[i], i);
        }
    }


    public void SetNewMissions()
    {
        SpawnNewTasks();
    }

    public void LoadMissions()
    {
        if (GameMissions.Instance.CurrentTasks.Count > 0)
        {
            GameMissions.Instance.CurrentTasks.Clear();
        }

        AvailaibleTasks = 0;
        // Only missions whose "Mission"+id marker exists were picked for today. The number shown
        // counts those not yet done, so 3 picked with 1 done shows 2.
        for (int i = 0; i < GameMissions.Instance.AllTasks.Count; i++)
        {
            if (GameMissions.Instance.AllTasks[i].HasMission(GameMissions.Instance.AllTasks[i].id))
            {
                if (!GameMissions.Instance.AllTasks[i].Done)
                {
                    AvailaibleTasks++;
                }
                GameMissions.Instance.CurrentTasks.Add(GameMissions.Instance.AllTasks[i]);
            }        
        }
        NumTasks.text = string.Empty + AvailaibleTasks;

        Invoke("LoadInterface",0.4f);
    }

    public void OpenWindow()
    {
        AnalyticsGame.DailyTask();
    }
}
