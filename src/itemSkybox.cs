/*
 * Route-point action that switches the camera skybox when the player's train passes. It applies
 * SetSkybox when the train's direction matches forward and the inverse otherwise, so crossing the
 * point back reverses the change. With SkyBoxStartGame set, Start applies SetSkybox once.
 */
using UnityEngine;

public class itemSkybox : IRouteActivate
{
    public bool forward;
    public bool SetSkybox;
    public bool SkyBoxStartGame;

    void Start()
    {
        if (SkyBoxStartGame == true)
        {
            EventAgregator.Invoke("CameraSetSkybox",SetSkybox);
            GameController.Instance.SkyboxCamera = SetSkybox;
        }
}

    public override void Activate(MainTrain train)
    {
        if(train.isPlayer)
        {
            if (forward == train.routeFollower.forward)
            {
                EventAgregator.Invoke("CameraSetSkybox", SetSkybox);
                GameController.Instance.SkyboxCamera = SetSkybox;
            }
            else
            {
                EventAgregator.Invoke("CameraSetSkybox", !SetSkybox);
                GameController.Instance.SkyboxCamera = !SetSkybox;
            }
          
        }
    }
}
