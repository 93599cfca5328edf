/*
 * Route-point action that wins the crash mini-game. While the mini-game is running and the train
 * arrives in the forwardRoute direction, it shows the firefighters and raises MiniGameWin.
 */
using UnityEngine;

public class fireDepo : IRouteActivate
{
    public GameObject FireWorkers;

    public bool forwardRoute;

    public override void Activate(MainTrain train)
    {
        if (MiniGameCrashController.isPlaing)
        {
            if (forwardRoute == train.routeFollower.forward)
            {
               
                FireWorkers.SetActive(true);
                //довезли горящий поезд до пожарных - миниигра выиграна
                EventAgregator.Invoke("MiniGameWin");
                
            }
        }
    }
}
