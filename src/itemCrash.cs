/*
 * Route-point action that crashes the player's train at its current speed, then disables the
 * locomotive controller and each wagon's controller so nothing drives the train further.
 */
using UnityEngine;

public class itemCrash : IRouteActivate
{
    public override void Activate(MainTrain mainTrain)
    {
        if (mainTrain.isPlayer)
        {
            mainTrain.crashTrain.Crash(mainTrain.trainController.speed);
            mainTrain.trainController.enabled = false;

            foreach (var vagon in mainTrain.vagons)
            {
                var vagonTrain = (VagonTrain)vagon;
                vagonTrain.vagonController.enabled = false;
            }
        }
    }
}
