/*
 * Route-point action that moves a train onto another route. Activate points the locomotive's
 * follower at newItemPoint on newRoute in the given direction. Deactivate, reached when the rear
 * follower passes, does the same for the last wagon's follower, so the tail takes the same switch.
 */
using UnityEngine;

public class ItemChangeRoute : IRouteActivate
{
    public Route newRoute;
    public itemRoute newItemPoint;
    public bool forward = true;

    public override void Activate(MainTrain train)
    {
        train.routeFollower.currentPoint = newItemPoint;
        train.routeFollower.currentRoute = newRoute;
        train.routeFollower.forward = forward;
        // Places the steering target one unit ahead of the follower; FixedUpdate then eases it
        // toward the new point.
        train.routeFollower.target.position = train.routeFollower.transform.position + train.routeFollower.transform.forward;
        if (train.isPlayer)
        {
            EventAgregator.Invoke("ResetRouteLine");
           
        }
        else {
           
            EventAgregator.Invoke("ResetBotPosition");
        }
    }

    public override void Deactivate(MainTrain train)
    {
        var routeFollower = train.vagons[train.vagons.Length - 1].GetComponent<RouteFollower>();
        routeFollower.currentPoint = newItemPoint;
        routeFollower.currentRoute = newRoute;
        routeFollower.forward = forward;
        routeFollower.target.position = routeFollower.transform.position + routeFollower.transform.forward;
    }
}
