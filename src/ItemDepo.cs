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

    public void Deactivate(object speedObj)
    {
        float speed=(float)speedObj;
        if (speed > 15)
        {
            StopAllCoroutines();
            UICoinCounter.Instance.DeactivateExitButtonInDepo();
            EventAgregator.RemoveListener("TrainStoped", CheckStopTrain);
        }

    }



    void CheckStopTrain()
    {
        UICoinCounter.Instance.ActivateExitButtonInDepo();
    } 
}
