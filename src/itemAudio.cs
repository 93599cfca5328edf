/*
 * Route-point action that plays a clip through PropsSoundManager when the player's train passes,
 * if a clip is set, sound is enabled and the manager exists.
 */
using UnityEngine;

public class itemAudio : IRouteActivate {
    public AudioClip item;
    public float pitch = 1;
    public float volume = 1;

    public override void Activate(MainTrain train = null)
    {
        if (train.isPlayer)
        {
            // Pitch below 0.2 becomes 0.65 and zero volume becomes 1, overwriting the serialized
            // fields.
            if (pitch < 0.2f)
                pitch = 0.65f;
            if (volume == 0)
                volume = 1;
            if (item != null && UserSettings.SoundEnabled && PropsSoundManager.Instance != null)
                PropsSoundManager.Instance.PlaySound(item, pitch, volume);
        }
    }
}
