/*
 * Turns two cab dials in step with the player train's speed-to-maxSpeed ratio, each frame during
 * gameplay. The second dial uses half the ratio. Start removes the component from trains that are
 * not the player's.
 */
using UnityEngine;

public class CabineVoltage : MonoBehaviour
{
    public Transform Param1;
    public Transform Param2;
    public float StartHandle;
    public float EndHandle;
    public Vector3 InputAxis;
    float voltageParam;
    void Start()
    {
        if (!GetComponentInParent<MainTrain>().isPlayer)
            Destroy(this);
    }
    void Update()
    {
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
        {
            voltageParam = Train.player.trainController.speed / Train.player.trainController.maxSpeed;
            // For example, StartHandle 0, EndHandle 90 and ratio 0.5 give 45 degrees along
            // InputAxis here and 22.5 for Param2.
            float rot = Mathf.LerpUnclamped(StartHandle, EndHandle, voltageParam);
            Vector3 result = InputAxis * rot;
            Param1.transform.localRotation = Quaternion.Euler(result);

            rot = Mathf.LerpUnclamped(StartHandle, EndHandle, voltageParam / 2.0f);
            result = InputAxis * rot;
            Param2.transform.localRotation = Quaternion.Euler(result);
        }
    }
}
