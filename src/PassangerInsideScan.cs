/*
 * Sits on a train car's BoxCollider trigger. Each time the train leaves a station, the car's
 * passenger list is rebuilt from whoever is physically inside the box. While the train stands
 * still, trigger entries and exits update the player's passenger count and mood. It subscribes to
 * the locomotive's state directly, or to a vagon's state once that vagon raises onInit.
 */
using UnityEngine;

public class PassangerInsideScan : MonoBehaviour
{
    private Train train;
    private bool isInited = false;
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void Awake()
    {
        train = GetComponentInParent<MainTrain>();
        if (!train)
        {
            train = GetComponentInParent<VagonTrain>();
            VagonTrain vagonTrain = (VagonTrain)train;
            // For a vagon, the subscription happens only when onInit fires, not here in Awake.
            vagonTrain.onInit += delegate ()
            {
                train.trainState.onStateChange += ScanForItems;
            };
        }
        else
        {
            train.trainState.onStateChange += ScanForItems;
        }
        
    }

    void ScanForItems(TrainState.State state)
    {
        if (state == TrainState.State.onStationExit)
        {
            ScanInvoke();
        }
    }
    private void ScanInvoke()
    {
        // The list is cleared and rebuilt from the overlap, so it reflects only what is inside the
        // box at departure.
        train.passangersInTrain.Clear();
        BoxCollider thisCollider = GetComponent<BoxCollider>();
        // The box center adds the collider's local center without rotating it, and the half
        // extents take the collider size as-is.
        Vector3 center = thisCollider.transform.position + thisCollider.center;
        Vector3 halfExtents = new Vector3(thisCollider.size.x / 2, thisCollider.size.y / 2, thisCollider.size.z / 2);
        ExtDebug.DrawBox(center, halfExtents, thisCollider.transform.rotation, new Color(1, 1, 1));
        {
            Collider[] colliders = Physics.OverlapBox(center, halfExtents, thisCollider.transform.rotation);
            foreach (Collider avCol in colliders)
            {
                PassangerController passanger = avCol.GetComponentInParent<PassangerController>();
                if (passanger)
                {
                    // Each passenger found is marked inside, removed from its station, parented to
                    // this car, and has its agent stopped before OnSitTrain starts waiting for its
                    // stop.
                    passanger.state = PassangerController.PState.inside;
                    passanger.station.DeletePassanger(passanger);
                    avCol.transform.SetParent(transform);
                    train.passangersInTrain.Add(passanger);
                    passanger.Disable();
                    passanger.OnSitTrain();
                }
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        PassangerController ps = col.GetComponentInParent<PassangerController>();
        // Counts only while the train stands still. A leaving passenger is limited to NavMesh area
        // mask 1 as it steps out.
        if (ps && train.trainController.speed == 0f)
        {
            if (ps.state == PassangerController.PState.goExit)
            {
                ps.worker.areaMask = 1;
            }
            if (train.mainTrain.isPlayer)
            {
                GameController.Instance.passangersInTrain -= 1;
                // The mood turns off when the player's train becomes empty.
                if (MoodManager.Instance != null && GameController.Instance.passangersInTrain == 0)
                {
                    MoodManager.Instance.SetMood(false);
                }
                UIPassangersCount.Instance.SignalPassengers();
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        PassangerController ps = col.GetComponentInParent<PassangerController>();
        // Only a stopped train and a passenger walking to a door count as boarding. Mood turns on
        // when the first passenger arrives, and transfer and in-train counts rise for the player's
        // train only.
        if (ps && train.trainController.speed == 0f && ps.state == PassangerController.PState.goSit)
        {
            if (train.mainTrain.isPlayer)
            {
                if (GameController.Instance.passangersInTrain == 0 && MoodManager.Instance != null)
                {
                    MoodManager.Instance.SetMood(true);
                }
                GameController.Instance.passangersTransfered += 1;
                GameController.Instance.passangersInTrain += 1;
                ps.state = PassangerController.PState.inside;
                UIPassangersCount.Instance.SignalPassengers();
                EventAgregator.Invoke("PassengerTick");
            }
            ps.state = PassangerController.PState.inside;
        }
    }
}
