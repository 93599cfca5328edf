/*
 * Moves a steering target along a route's points and fires each point's actions when the train's
 * reference point comes close. The locomotive's instance drives the engine's target and runs
 * Action on each point. An instance with backFollover set runs ActionBack instead and copies the
 * locomotive follower's direction at start. FixedUpdate eases the target toward currentPoint and
 * advances within damper, which grows with engine speed. NextPoint steps through the list and
 * raises events when the route starts over or runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class RouteFollower : MonoBehaviour
{
    public bool forward;

    public RouteDirection direction;
    public Transform target;


    public Route currentRoute;
    public itemRoute currentPoint;

    public Route prevRoute;



    /// <summary>
    /// Count of points passed since the last reset; it is reset at a route's first point, on the
    /// reverse event and by NextRoute.
    /// </summary>
    public int cur;



    public Transform TrainFront;
    //для второго машиниста

    public bool backFollover;

    private TrainEngine trainEngine;


    private Train train;
    private MainTrain mainTrain;

    public float damper = 1f;

    /// <summary>
    /// Waits one frame at a time until the Train has its trainController, since everything below
    /// reads it.
    /// </summary>
    IEnumerator Start()
    {
        train = GetComponent<Train>();
        while (train.trainController == null)
        {
            yield return null;
        }
        mainTrain = train.trainController.GetComponent<MainTrain>();
        trainEngine = train.trainController;
        if (!backFollover)
        {
            trainEngine.target = target;
            GameController.reverseEvent += RestartNum;
        }

        if (TrainFront == null)
        {
            if (!backFollover)
            {
                // The casts expect a follower without backFollover to sit on a MainTrain and one
                // with it on a VagonTrain.
                var trainMain = (MainTrain)train;
                TrainFront = trainMain.PointFront;
            }
            else
            {
                var trainVagon = (VagonTrain)train;
                TrainFront = trainVagon.backLink;
            }
        }



        // Without an assigned target, an empty child is created ten units ahead of TrainFront.
        if (!target)
        {
            target = Utils.CreateEmpty(transform).transform;
            target.position = TrainFront.position + TrainFront.forward * 10;
            if (!backFollover)
                trainEngine.target = target;
        }
        // Unparented so the train's movement does not carry the target; only FixedUpdate moves it.
        target.parent = null;

        var mainRouteFollower = mainTrain.routeFollower;

        if (!currentRoute)
            currentRoute = mainRouteFollower.currentRoute;

        if (!currentPoint)
            currentPoint = mainRouteFollower.currentPoint;

        if (backFollover)
            forward = mainRouteFollower.forward;
    }

    void FixedUpdate()
    {

        if (NGameMenu.Instance != null)
        {

            // Nothing moves outside the Game state, and nothing at all while NGameMenu has no
            // instance.
            if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.Game)
            {
                return;
            }

            if (currentPoint)
            {
                // Closes 5 × deltaTime of the remaining gap each step, for example a tenth of it
                // at a 0.02 s step.
                target.position = Vector3.Lerp(target.position, currentPoint.transform.position, 5 * Time.deltaTime);
                if (Vector3.Distance(TrainFront.position, currentPoint.transform.position) < damper)
                {
                    NextPoint();
                    // Incremented after NextPoint, so reaching a route's first point leaves cur at
                    // 1.
                    cur++;
                }
            }

            if (trainEngine)
            {
                // Arrival radius for the next step: speed 20 gives 4, and any speed under 5 falls
                // to the floor of 1.
                damper = trainEngine.speed / 5;
            }

            if (damper < 1)
                damper = 1;
        }
    }

    public System.Action<int> onNextPointMain = delegate (int obj)
      {
          return;
      };
    static Action<int> app;


    /// <summary>
    /// Runs the reached point's actions first, then advances by list index in the follow direction.
    /// Passing index 0 resets cur and raises RespawnTrain. Running off either end clears
    /// currentPoint and raises BreakRoute, and going backward also raises FireFightersScene.
    /// </summary>
    void NextPoint()
    {
        if (!backFollover)
        {
            currentPoint.Action(mainTrain);
        }
        else
        {
            currentPoint.ActionBack(mainTrain);
        }

        // Looked up after the actions, so a point that switches the route, as ItemChangeRoute
        // does, makes the train continue after newItemPoint on the new route; a point not on the
        // route gives -1, which forward leads to points[0].
        var indexPoint = currentRoute.points.IndexOf(currentPoint);

        if(indexPoint==0)
        {
            cur = 0;
            EventAgregator.Invoke("RespawnTrain");
        }

        if (forward)
        {
            if (indexPoint + 1 < currentRoute.points.Count)
            {

                currentPoint = currentRoute.points[indexPoint + 1];
            }
            else
            {
                currentPoint = null;
                EventAgregator.Invoke("BreakRoute");
            }
        }
        else
        {
            if (indexPoint - 1 >= 0)
            {
                currentPoint = currentRoute.points[indexPoint - 1];
            }
            else
            {
                Debug.Log("CrashBack!");
                currentPoint = null;
                EventAgregator.Invoke("BreakRoute");
                EventAgregator.Invoke("FireFightersScene");
            }
        }
    }

    /// <summary>
    /// Switches to prevRoute, entering at its first point when going forward and at its last
    /// otherwise; nothing happens when prevRoute is unset.
    /// </summary>
    void PrevRoute()
    {
        if (prevRoute)
        {
            currentRoute = prevRoute;
            direction = RouteDirection.Unknown;
            if (currentRoute)
            {
                if (forward)
                    currentPoint = currentRoute.points[0];
                else
                    currentPoint = currentRoute.points[currentRoute.points.Count - 1];
            }
        }
    }

    /// <summary>
    /// Takes the route linked for direction. With none, it raises BreakRoute and stops following;
    /// otherwise it enters at the end matching forward and resets direction and cur.
    /// </summary>
    void NextRoute()
    {
        currentRoute = currentRoute.routes.GetRoute(direction);
        if (currentRoute == null)
        {
            EventAgregator.Invoke("BreakRoute");
            currentPoint = null;
        }
        else
        {
            direction = RouteDirection.Unknown;
            if (currentRoute)
            {
                if (forward)
                    currentPoint = currentRoute.points[0];
                else
                    currentPoint = currentRoute.points[currentRoute.points.Count - 1];
            }
            else
                currentPoint = null;
            cur = 0;
        }
    }

    void RestartNum()
    {
        cur = 0;
    }
}
