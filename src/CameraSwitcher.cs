/*
 * A train that enters this trigger gets camera switching and rain set to setState, and is forced
 * inside first when setState is false.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour
{
    public bool           setState;
    public GameObject rain;

    void OnTriggerEnter(Collider col) {
        // Looks up TrainUserControls on the collider's parents, so a trigger hit by any child
        // collider of the train still counts.
        var train = col.GetComponentInParent<TrainUserControls>();
        if(train) {
            if(!setState)
                train.GoInside();
            train.canSwitchCamera = setState;
            rain.SetActive(setState);
        }
    }
}
