/*
 * Registers itself as the shared instance in Awake and builds one mission row per call by
 * instantiating TaskPrefab under Target and handing the task and its position to
 * itemInterfaceTask.
 */
using UnityEngine;

public class TaskScrollSpawner : MonoBehaviour {

    public static TaskScrollSpawner Instance;

    [Header("Что спауним:")]
    public GameObject TaskPrefab;

    [Header("Тестовый спаун:")]
    public int TestNum;

    [Header("Где спауним:")]
    public GameObject Target;

    void Awake()
    {
        Instance = this;
    }

    void Start () {

    }

 

    public void SpawnItem(BaseTask inputItem, int i)
    {       
        GameObject ins = Instantiate(TaskPrefab);
        // With worldPositionStays false, the row keeps its local layout under Target instead of
        // its world position.
        ins.transform.SetParent(Target.transform, false);
        ins.GetComponent<itemInterfaceTask>().SetInformation(inputItem, i);
    }
}
