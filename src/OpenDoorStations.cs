/*
 * Route-point action whose activation does nothing; it only holds the Arrow reference.
 */
using UnityEngine;

public class OpenDoorStations : IRouteActivate {

    public GameObject Arrow;

    public override void Activate(MainTrain train)
    {

    }

    void Retry()
    {
   
    }
}
