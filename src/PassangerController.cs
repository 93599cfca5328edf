/*
 * Controls one station passenger through a NavMeshAgent and an Animator. On enable it waits until
 * a stayCollider is set, then walks to a random point inside it. CheckTrain links the passenger to
 * a train whose travel direction reaches targetStation. That train's state changes then send the
 * passenger to a door (GoInside), back to waiting, or, once aboard, off at a suitable stop
 * (WaitExit, then GoAway). Agent speed comes from animator root motion in OnAnimatorMove, or is
 * held at 1 in FixedUpdate when no root motion ran that step. MoveNavLink walks off-mesh links.
 * The "PassangersPanic" event sends the passenger toward the exits at maxSpeed and loops the
 * shared panic sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.AI;

public class PassangerController : MonoBehaviour
{
    private Animator animControl;
    [HideInInspector]
    public NavMeshAgent worker;
    private Transform transform_this;
    public GameObject mesh;
    public Transform[] walkPoints;
    public Transform[] targetPoints;
    public PState state = PState.outside;
    public Station station;
    public Collider col;

    /// <summary>
    /// Required by GoInside before the passenger heads to a door. GoAway clears it, and each
    /// OnEnable sets it again.
    /// </summary>
    public bool canGoToTrain = true;

    public bool pathPending;
    /// <summary>
    /// Read by SitPoint before seating the passenger. CrashRoutine clears it, so panicking
    /// passengers stay standing.
    /// </summary>
    public bool canSit;

    public Station targetStation;

    /// <summary>
    /// Set by OnAnimatorMove and cleared at the end of every FixedUpdate. It tells FixedUpdate
    /// whether root motion already set the agent speed this step.
    /// </summary>
    private bool animationMove = false;
    private PState startState;
    public enum PState
    {
        outside,
        goExit,
        goSit,
        inside,
        dontGoingTrain
    }
    private MainTrain curentTrain;
    /// <summary>
    /// Animator pivot as of the last FixedUpdate. ChangeSpeed and MoveNavLink treat an unchanged
    /// pivot as an animator that is not moving.
    /// </summary>
    private Vector3 previosPivotPositionAnim;

    /// <summary>
    /// Position taken when GoAway starts. DontStopCostil measures progress away from it.
    /// </summary>
    private Vector3 previosPos;
    public Collider stayCollider;
    public float minSpeed = 0.3f;
    public float maxSpeed = 5f;

    /// <summary>
    /// Upper bound for the "Forward" animator value. It is minSpeed normally and maxSpeed after a
    /// panic.
    /// </summary>
    private float speed = 0.3f;
    public bool IsOnLink = false;
    /// <summary>
    /// Handle that keeps one MoveNavLink running per link. It is cleared once the agent is no
    /// longer on a link.
    /// </summary>
    private Coroutine navLinkRoutine;

    private void OnEnable()
    {
        // The agent is switched on again because Sit, GoInside and Disable turn it off, and pooled
        // passengers are reused through SetActive.
        worker = GetComponent<NavMeshAgent>();
        worker.enabled = true;
        animControl = GetComponent<Animator>();
        transform_this = transform;
        // The integer Random.Range excludes its upper bound, so priorities fall in 1..99 and
        // crowds yield to each other unevenly. GoAway later sets 1, which lets exiting passengers
        // push through.
        worker.avoidancePriority = Random.Range(1, 100);

        speed = minSpeed;
        // Runs ChangeSpeed every 0.3 s, starting at once. OnDisable cancels it.
        InvokeRepeating("ChangeSpeed", 0f, 0.3f);

        EventAgregator.AddListener("PassangersPanic", CrashPanic);
        // A passenger enabled while the crash mini-game runs grants the achievement and panics
        // straight away.
        if (MiniGameCrashController.isPlaing)
        {
            if (AchivementController.Instance)
            {
                AchivementController.Instance.SetAchiv("rebel");
            }
            CrashPanic();
        }
        // OnDisable nulls stayCollider, so a reused passenger holds here until someone assigns a
        // new one.
        StartCoroutine(Init());
        canGoToTrain = true;
        animControl.SetBool("sit", false);
    }

    private void Awake()
    {
        // Awake runs once before the first OnEnable, so startState keeps the inspector value
        // rather than the pooled reset.
        startState = state;
    }

    private IEnumerator Init()
    {
        while (stayCollider == null)
        {
            yield return null;
        }
        worker.SetDestination(GetTargetPosition());
    }

    /// <summary>
    /// Subscribes only when no train is tracked yet, and only if targetStation is among the
    /// stations ahead in the train's direction. The cast requires the train to be a MainTrain.
    /// </summary>
    public void CheckTrain(Train train)
    {
        if (!curentTrain)
        {
            if (train.routeFollower.forward)
            {
                if (StationsManager.Instance.GetNextStations(station).Contains(targetStation))
                {
                    train.trainState.onStateChange += OnTrainChangeState;
                    curentTrain = (MainTrain)train;
                }
            }
            else
            {
                if (StationsManager.Instance.GetPreviosStations(station).Contains(targetStation))
                {
                    train.trainState.onStateChange += OnTrainChangeState;
                    curentTrain = (MainTrain)train;
                }
            }
        }
    }

    private void OnTrainChangeState(TrainState.State state)
    {
        // Unity's overloaded null check catches a destroyed passenger whose handler is still
        // subscribed.
        if (this == null)
        {
            return;
        }
        // Reacts only while waiting or walking to a door. At a stop it tries the locomotive and
        // every vagon, on departure it goes back to waiting, and on goStation it drops the train.
        // In other states it just unsubscribes.
        if (this.state == PState.outside || this.state == PState.goSit)
        {
            if (state == TrainState.State.onStationStay)
            {
                List<Train> trains = new List<Train>();
                trains.Add(curentTrain);
                trains.AddRange(curentTrain.vagons);
                StartCoroutine(GoInside(trains));
            }
            if (state == TrainState.State.onStationExit)
            {
                WaitTrain();
            }
            if (state == TrainState.State.goStation)
            {
                curentTrain.trainState.onStateChange -= OnTrainChangeState;
                curentTrain = null;
            }
        }
        else
        {
            curentTrain.trainState.onStateChange -= OnTrainChangeState;
        }
    }

    /// <summary>
    /// Called once the passenger counts as boarded. With a tracked train it waits for its stop, and
    /// on non-player trains it freezes the animator unless CharacterMode is 1. With no train it is
    /// removed from its station and destroyed.
    /// </summary>
    public void OnSitTrain()
    {
        if (curentTrain)
        {
            curentTrain.trainState.onStateChange += WaitExit;
            if (!curentTrain.isPlayer && Stats.CharacterMode != 1)
            {
                animControl.enabled = false;
            }
        }
        else if (station)
        {
            station.DeletePassanger(this);
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void WaitExit(TrainState.State state)
    {
        // At each stop the passenger leaves if this is targetStation, or if targetStation is no
        // longer ahead in the current direction. The animator is re-enabled first because
        // OnSitTrain may have turned it off.
        if (state == TrainState.State.onStationStay)
        {
            if (curentTrain.routeFollower.forward)
            {
                if (curentTrain.currentStation == targetStation || !StationsManager.Instance.GetNextStations(curentTrain.currentStation).Contains(targetStation))
                {
                    animControl.enabled = true;
                    station = curentTrain.currentStation;
                    GoAway(station);
                    curentTrain.trainState.onStateChange -= WaitExit;
                }
            }
            else
            {
                if (curentTrain.currentStation == targetStation || !StationsManager.Instance.GetPreviosStations(curentTrain.currentStation).Contains(targetStation))
                {
                    animControl.enabled = true;
                    station = curentTrain.currentStation;
                    GoAway(station);
                    curentTrain.trainState.onStateChange -= WaitExit;
                }
            }
        }
        if (state == TrainState.State.onStationExit)
        {
            StopCoroutine(DontStopCostil());
        }
    }

    private void OnDisable()
    {
        // Resets the state so a pooled passenger starts again as waiting outside.
        state = PState.outside;
        stayCollider = null;
        CancelInvoke("ChangeSpeed");
        if (curentTrain)
        {
            curentTrain.trainState.onStateChange -= OnTrainChangeState;
            curentTrain = null;
        }
        EventAgregator.RemoveListener("PassangersPanic", CrashPanic);
    }

    public void WaitTrain()
    {
        // Only a passenger that was heading to a door returns to a new random waiting spot. An
        // inactive agent is left alone because SetDestination needs it enabled.
        if (state == PState.goSit && worker.isActiveAndEnabled)
        {
            worker.SetDestination(GetTargetPosition());
            state = PState.outside;
        }
    }

    public void Disable()
    {
        worker.enabled = false;
    }

    public void Sit(Transform sitPoint)
    {
        // The agent is turned off first so it does not pull the body back onto the NavMesh after
        // the snap to the seat.
        worker.enabled = false;
        transform_this.position = sitPoint.position;
        transform_this.rotation = sitPoint.rotation;
        animControl.SetBool("sit", true);
    }

    private void FixedUpdate()
    {
        // No root motion ran this step, so the agent moves at a fixed speed of 1.
        if (!animationMove)
        {
            if (!worker.isOnOffMeshLink)
            {
                worker.speed = 1f;
                if (navLinkRoutine != null)
                {
                    navLinkRoutine = null;
                }
            }
            else
            {
                if (navLinkRoutine == null)
                {
                    navLinkRoutine = StartCoroutine(MoveNavLink());
                }
            }
        }
        // Stored for the next comparisons in ChangeSpeed and MoveNavLink.
        previosPivotPositionAnim = animControl.pivotPosition;
        animationMove = false;
    }

    /// <summary>
    /// Checks every door of the locomotive and its vagons. Within 0.1 units of a door, the
    /// passenger boards at once: agent and obstacle off, parented to that car, registered on it,
    /// and removed from the station. Otherwise it remembers the nearest door and rolls against
    /// goingTrainChance.
    /// </summary>
    private IEnumerator GoInside(List<Train> trains)
    {
        Transform door = null;
        foreach (Train train in trains.ToArray())
        {
            foreach (Transform point in train.doorsPosition)
            {
                if (Vector3.Distance(point.position, transform_this.position) < 0.1f)
                {
                    GetComponent<NavMeshAgent>().enabled = false;
                    GetComponent<NavMeshObstacle>().enabled = false;
                    transform_this.SetParent(train.transform);
                    transform_this.position = point.position;
                    transform_this.rotation = point.rotation;
                    state = PState.inside;
                    train.passangersInTrain.Add(this);
                    train.OnAddPassanger(this);
                    station.DeletePassanger(this);
                    yield break;
                }
                if (!door || Vector3.Distance(point.position, transform_this.position) < Vector3.Distance(door.position, transform_this.position))
                {
                    door = point;
                }
            }
        }
        // идём к ближайшей двери, если пассажир решил ехать этим поездом
        if (door && canGoToTrain && Random.Range(0, 100) < PassangersManager.Instance.GetGoingTrainChance())
        {
            state = PState.goSit;
            worker.SetDestination(door.position);
            yield break;
        }
        WaitTrain();
    }

    private void ChangeSpeed()
    {
        // If the animator pivot has not moved since the last FixedUpdate, the agent gets speed 0.6
        // so the walk can start. Otherwise "Forward" is driven from the agent's actual speed.
        if (animControl.pivotPosition == previosPivotPositionAnim)
        {
            worker.speed = 0.6f;
        }
        else
        {
            if (worker.isOnOffMeshLink)
            {
                animControl.SetFloat("Forward", 0.6f);
            }
            else
            {
                // Scales the agent's velocity relative to its speed into the range 0..speed. For
                // example, velocity 1 with agent speed 2 gives 0.5, and with speed 0.3 this sets
                // Forward to 0.15.
                animControl.SetFloat("Forward", Mathf.Lerp(0f, speed, Mathf.InverseLerp(0f, worker.speed, worker.velocity.magnitude)));
            }
        }   
    }

    private void CrashPanic()
    {
        // The panic reaction starts three seconds after the event.
        StartCoroutine(CrashRoutine(3f));
    }

    private IEnumerator CrashRoutine(float time)
    {
        yield return new WaitForSeconds(time);
        canSit = false;
        speed = maxSpeed;
        // Passengers already inside a train keep their seats and only join the panic sound.
        if (state != PState.inside)
        {
            GoAway(station);
        }
        StartCoroutine(PanikaSound());
    }
    /// <summary>
    /// Restarts the shared panic source whenever it has stopped, checking once a second for as long
    /// as this object stays active.
    /// </summary>
    private IEnumerator PanikaSound()
    {
        while (true)
        {
            if (!PassangersManager.Instance.panikaSound.isPlaying)
            {
                PassangersManager.Instance.panikaSound.Play();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Marks the passenger as leaving, parents it to the station, and restores the agent and
    /// standing pose. It heads for the nearest exit, or for a random point in the spawn collider
    /// when the station has no exits.
    /// </summary>
    private void GoAway(Station _station)
    {
        state = PState.goExit;
        worker.avoidancePriority = 1;
        station = _station;
        this.transform.SetParent(station.transform);
        worker.enabled = true;
        animControl.SetBool("sit", false);
        if (station.exitPoint.Count > 0)
        {
            // Sorts the station's own exitPoint list in place by distance from this passenger, so
            // index 0 is the nearest exit.
            station.exitPoint.Sort(delegate (Transform p1, Transform p2)
            {
                return Vector3.Distance(p1.position, transform_this.position).CompareTo(Vector3.Distance(p2.position, transform_this.position));
            });
            worker.SetDestination(station.exitPoint[0].position);
        }
        else
        {
            Vector3 pos = Utils.GetRandomPositionInsideCollider(station.passangerSpawnCollder);
            worker.SetDestination(pos);
        }
        canGoToTrain = false;
        previosPos = transform.position;
        if (curentTrain && curentTrain.isPlayer)
        {
            StartCoroutine(DontStopCostil());
        }
    }

    /// <summary>
    /// Used only for player trains. If the passenger stays within 1 unit of where GoAway began for
    /// more than 4 s of summed frame time, it is removed, the player's passenger count drops, and
    /// the object is destroyed.
    /// </summary>
    private IEnumerator DontStopCostil()
    {
        float time = 0f;
        while (Vector3.Distance(previosPos, transform.position) < 1f)
        {
            time += Time.deltaTime;
            if (time > 4f)
            {
                station.DeletePassanger(this);
                GameController.Instance.passangersInTrain -= 1;
                if (MoodManager.Instance != null && GameController.Instance.passangersInTrain == 0)
                {
                    MoodManager.Instance.SetMood(false);
                }
                UIPassangersCount.Instance.SignalPassengers();
                StopCoroutine(DontStopCostil());
                Destroy(gameObject);
            }
            yield return null;
        }
    }

    private Vector3 GetTargetPosition()
    {
        return Utils.GetRandomPositionInsideCollider(stayCollider);
    }

    /// <summary>
    /// Moves the body along an off-mesh link for every state except dontGoingTrain. It faces the
    /// link end and steps toward it at root-motion speed each physics step. It completes the link
    /// once within 0.1 units, when the animator stops moving, or when the link data is invalid.
    /// </summary>
    private IEnumerator MoveNavLink()
    {
        OffMeshLinkData data = worker.currentOffMeshLinkData;
        // baseOffset is added so the target matches the height of the transform above the NavMesh.
        Vector3 endPos = data.endPos + Vector3.up * worker.baseOffset;
        if (state != PState.dontGoingTrain)
        {
            while (worker.isOnOffMeshLink)
            {
                if (Vector3.Distance(worker.transform.position, endPos) > 0.1f)
                {
                    IsOnLink = true;

                    transform.LookAt(endPos);
                    if (animControl.pivotPosition == previosPivotPositionAnim)
                    {
                        worker.CompleteOffMeshLink();
                    }
                    else
                    {
                        worker.transform.position = Vector3.MoveTowards(worker.transform.position, endPos, (animControl.deltaPosition / Time.deltaTime).magnitude * Time.deltaTime);
                    }
                    if (!data.valid)
                    {
                        worker.CompleteOffMeshLink();
                    }
                    yield return new WaitForFixedUpdate();
                }
                else
                {
                    worker.CompleteOffMeshLink();
                    yield return null;
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Defining this callback hands animator root motion to the script. The root-motion speed
    /// becomes the agent speed, plus 0.01 so it never reaches zero. For example, a deltaPosition of
    /// 0.02 over 0.02 s gives 1.01.
    /// </summary>
    private void OnAnimatorMove()
    {
        animationMove = true;

        if (!worker.isOnOffMeshLink)
        {
            worker.speed = (animControl.deltaPosition / Time.deltaTime).magnitude + 0.01f;
            if (navLinkRoutine != null)
            {
                navLinkRoutine = null;
            }
        }
        else
        {
            if (navLinkRoutine == null)
            {
                navLinkRoutine = StartCoroutine(MoveNavLink());
            }
        }
    }
}
