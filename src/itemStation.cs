/*
 * Route-point action that hands the train to its StationEnter when spawnPassangers is false; when
 * it is set, activation does nothing.
 */
using UnityEngine;

public class itemStation : IRouteActivate {

    public StationEnter se;

    public bool spawnPassangers;
    


    public override void Activate(MainTrain train)
    {
        if(spawnPassangers)
        {
        }
        else
        {
            se.StationFunction(train);
        }
    }

    void SpawnPassangers(MainTrain train)
    {
       
    }
}
