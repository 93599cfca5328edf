/*
 * Route-point action that asks SoundPlayer to play the named sound at Volume; an empty name plays
 * nothing.
 */
using UnityEngine;

public class SoundRoute : IRouteActivate
{
    public string NameSound;
    public float Volume = 1;

    public override void Activate(MainTrain train = null)
    {
        if(NameSound!=string.Empty) {

            SoundPlayer.Instance.Play(NameSound, Volume);
        }
    }

}
