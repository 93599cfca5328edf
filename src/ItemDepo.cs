/*
 * Route-point action for the depot entry. When the player's train arrives moving in the configured
 * direction, it stops the slow-door check, marks the train as entering the depot and shows the
 * exit button on each later stop. Deactivate, run by the rear follower, hides the button and drops
 * the stop handler.
 */
using UnityEngine;

public class ItemDepo : IRouteActivate
{
    public bool forward;

    void OnEnable()
    {
      
    }

    void OnDisable()
    {
     
    }


    public override void Activate(MainTrain train)
    {
        if (train.isPlayer && train.routeFollower.forward == forward)
        {
            train.trainController.trainStoped += CheckStopTrain;
            DoorsWait.Instance.StopCheckTooSlow();
            train.trainState.SetState(TrainState.State.onDepoEnter);           
        }
    }

    public override void Deactivate(MainTrain train)
    {
        if (train.isPlayer)
        {
            StopAllCoroutines();
            UICoinCounter.Instance.DeactivateExitButtonInDepo();
            train.trainController.trainStoped -= CheckStopTrain;
        }

    }



    void CheckStopTrain()
    {
        UICoinCounter.Instance.ActivateExitButtonInDepo();
    } 
}
