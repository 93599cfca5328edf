/*
 * Route-point action that reports zone entry to semItem when the locomotive passes and zone exit
 * when the rear follower passes.
 */
using UnityEngine;

public class SemaphorPoint : IRouteActivate
{
    public SemItem semItem;
   
    public bool forward;

    // Use this for initialization
    void Start() {
    }

    public override void Activate(MainTrain train)
    {
        semItem.EnterZone(train);
    }

    public override void Deactivate(MainTrain mainTrain)
    {
        semItem.ExitZone(mainTrain);
    }

   

}
