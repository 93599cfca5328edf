/*
 * While the player's train stays inside this trigger, it is marked as in a turn and given this
 * zone's limit; leaving clears only the turn flag and keeps the last limit.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class TrainPassangerMoodSpeedLimiter : MonoBehaviour
{
    public float speedLimit;

    private void OnTriggerStay(Collider col)
    {
        Train train = col.GetComponentInParent<Train>();
        if (train == Train.player)
        {
            train.mood.speedLimit = speedLimit;
            train.mood.isTurn = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        Train train = col.GetComponentInParent<Train>();
        if (train == Train.player)
        {
            train.mood.isTurn = false;
        }
    }
}
