/*
 * Tracks the speed limit of a train from the semaphore zone it is in, and fines the player's train
 * for speeding. Update takes the zone's limit for the next semaphore's state and divides it by
 * 3.6, so 36 becomes 10. The player's train updates its limit only when it waits at a red with at
 * most one train in the zone, or when the semaphore distance is between 10 and 25. A coroutine
 * that runs once per second, started only for the player's train, compares speed with the limit
 * and issues tickets after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrainSpeedLimits : MonoBehaviour
{
    private MainTrain train;
    /// <summary>
    /// The limit is stored already divided by the speed factor, and Update treats 0 as stopped at
    /// red.
    /// </summary>
    [SerializeField] private float currentSpeedLimit = 16f;

    public bool isOverSpeed;
    public bool debug = false;

    /// <summary>
    /// This is not set in this class, and Update does nothing while it or its nextNode is null.
    /// </summary>
    public SemItem currZone;

	// Use this for initialization
	void Start ()
	{
	    train = GetComponent<MainTrain>();

	    if (train.isPlayer)
	    {
            StartCoroutine(CheckOverSpeed());
        }
	}

    public float GetCurrentLimit()
    {
        return currentSpeedLimit;
    }

    public void SetNewLimit(float newLimit, float speedKoef)
    {
        // For example, newLimit 54 with speedKoef 3.6 stores 15.
        currentSpeedLimit = newLimit / speedKoef;
    }

    // Update is called once per frame
    void Update()
    {
        if (currZone != null && currZone.nextNode != null)
        {
            if (train.isPlayer)
            {
                //Если стоим перед красным
                if (currentSpeedLimit == 0 && currZone.trains.Count <= 1)
                {
                    // Uses the Orange limit instead of the next semaphore's state, so a player
                    // held at red with no other train in the zone gets a non-zero limit again.
                    SetNewLimit(currZone.GetZoneLimit(SemItem.State.Orange), 3.6f);
                }
                //Если на другой зоне и за пределами красного семафора
                if (SemaphoreController.Instance.curDist < 25 && SemaphoreController.Instance.curDist > 10)
                {
                    SetNewLimit(currZone.GetZoneLimit(currZone.nextNode.stateSem), 3.6f);
                }
            }
            else
            {
                SetNewLimit(currZone.GetZoneLimit(currZone.nextNode.stateSem), 3.6f);
            }
        }
    }
    

    /// <summary>
    /// Each frame, moves the limit toward the target by at most 10 per second of frame time.
    /// MoveTowards lands exactly on the target, so the loop ends.
    /// </summary>
    IEnumerator ChangeLimit(float limit)
    {
        while (currentSpeedLimit != limit)
        {
            currentSpeedLimit = Mathf.MoveTowards(currentSpeedLimit, limit, Time.deltaTime * 10f);
            yield return null;
        }
    }

    IEnumerator CheckOverSpeed()
    {
        var isFirstTime = true;
        // Counts consecutive one-second checks over the limit, and resets once speed is at or
        // below it.
        var timer = 0;

        while (true)
        {
            // Checks made under Autopilot leave the timer and isOverSpeed as they were.
            if (train.controlManager.GetControlsType() != ControlManager.ControlsType.Autopilot)
            {
                if (train.trainController.speed > currentSpeedLimit)
                {
                    isOverSpeed = true;

                    if (isFirstTime)
                    {
                        // With a delay of 3, the timer climbs from 0 to 4, so the first ticket
                        // comes on the fifth consecutive check over the limit.
                        if (timer > TrainSpeedControlManager.Instance.overSpeedFirstTimeDelay)
                        {
                            TicketOverSpeed();
                            timer = 0;
                            isFirstTime = false;
                        }
                        else
                        {
                            timer++;
                        }

                    }
                    else
                    {
                        // After the first ticket, tickets repeat at the overSpeedDelay spacing for
                        // as long as the speeding continues.
                        if (timer > TrainSpeedControlManager.Instance.overSpeedDelay)
                        {
                            TicketOverSpeed();
                            timer = 0;
                            isFirstTime = false;
                        }
                        else
                        {
                            timer++;
                        }
                    }
                }
                else
                {
                    timer = 0;
                    isFirstTime = true;
                    isOverSpeed = false;
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    void TicketOverSpeed()
    {
        // Each ticket updates the failure count, the game's ticket total, the UI alarm and
        // analytics. The warning window is shown only if one exists.
        FailContainer.Instance.OverSpeed++;
        GameController.Instance.tickets += 1;
        UITickets.Instance.AlarmTicket();
        AnalyticsGame.TicketSpeed();

        if (WarningWindow.Instance != null)
        {
            WarningWindow.Instance.SetWarning(WarningWindow.WarningType.zoneSpeed);
        }
    }
}
