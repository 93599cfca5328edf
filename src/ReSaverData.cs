/*
 * Each time the component is enabled, it checks train indices 1 to 3 and, for each one Stats
 * reports bought, calls the name-based BuyTrain with the matching NamesTrains entry. The
 * context-menu command first buys TestTrainBuyed by index and then runs the same pass.
 */
using UnityEngine;

public class ReSaverData : MonoBehaviour {

    [Header("Поезд который купили в прошлой версии префсов:")]
    public int TestTrainBuyed;

    public string[] NamesTrains;


    [ContextMenu("Set")]
    public void SetTestTrain()
    {
        Stats.BuyTrain(TestTrainBuyed);
        for (int i = 1; i < 4; i ++)
        {
            if (Stats.IsTrainBuyed(i))
            {
                Stats.BuyTrain(NamesTrains[i]);
            }
        }     
    }

    private void OnEnable()
    {
        for (int i = 1; i < 4; i++)
        {
            if (Stats.IsTrainBuyed(i))
            {
                Stats.BuyTrain(NamesTrains[i]);
            }
        }
    }
}
