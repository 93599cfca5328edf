/*
 * Route-point action whose activation does nothing; it only holds a forward flag.
 */
using UnityEngine;

public class StationStopPoint : IRouteActivate
{
    public bool forward;

    public override void Activate(MainTrain train)
    {
    }
}
