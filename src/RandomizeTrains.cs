/*
 * Gives a train one of its saved color schemes at random when it starts.
 */
using UnityEngine;

public class RandomizeTrains : MonoBehaviour
{
    public TrainColor Train;
    void Start()
    {
        if (Train == null)
        {
            Train = GetComponent<TrainColor>();
        }

        // The integer Range excludes its max, so only slots 0–3 are picked.
        int slotIndex = Random.Range(0, 4);

        Train.LoadSlots(5);
        Train.ChangeColor(Train.savedSlots[slotIndex]);
    }
}
