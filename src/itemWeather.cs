/*
 * Route-point action that raises WeatherStatus for the player's train with Weather when moving
 * forward and with its inverse when moving backward, so passing the point in reverse sends the
 * opposite value.
 */
using UnityEngine;

public class itemWeather : IRouteActivate
{
    public bool Weather;

    public override void Activate(MainTrain train = null)
    {
        if (train.isPlayer)
        {
            if (train.routeFollower.forward == true)
            {
                EventAgregator.Invoke("WeatherStatus", Weather);
            }
            else
            {
                EventAgregator.Invoke("WeatherStatus", !Weather);
            }
        }
    }
}
