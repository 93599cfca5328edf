/*
 * Route-point action that lets the player choose between the next route and the depot, while bots
 * always take the next route. Start finds the ChooseWayView in the scene or instantiates it.
 * Activate subscribes to its two buttons and remembers the player train, and whichever handler
 * runs unsubscribes both. Taking the next route redirects the locomotive's follower and sets
 * nextRoute. Deactivate checks nextRoute before redirecting the last wagon's follower, so the tail
 * switches only when the head did.
 */
using UnityEngine;

public class ItemChooseWay : IRouteActivate {
    public Route newRoute;
    public itemRoute newItemPoint;
    public bool forward;

    ChooseWayView view;
    Train PlayerTrain;
    bool nextRoute; // выбран новый маршрут: по нему пойдёт и хвост поезда

    void Start()
    {
        view = FindObjectOfType<ChooseWayView>();
        if (view == null)
        { 
            view= Resources.Load<ChooseWayView>("InterfacePrefabs/ChooseWayView");        
            view = Instantiate(view);
        }
        
	}

    /// <summary>
    /// Drops the button handlers so a disabled point no longer reacts to the shared view.
    /// </summary>
    void OnDisable()
    {
        if(view)
        {
            view.onDepoBtnClick -= GoDepo;
            view.onNextRouteBtnClick -= GoNextRoute;
        }
       
    }

    public override void Activate(MainTrain train)
    {
        if (train.isPlayer)
        {
            // While the crash mini-game runs, nothing is shown and nothing is redirected.
            if (!MiniGameCrashController.isPlaing)
            {
                // Cleared on each activation so an earlier choice does not switch the tail.
                nextRoute = false;
                view.Show();
                view.onNextRouteBtnClick += GoNextRoute;
                view.onDepoBtnClick += GoDepo;

                PlayerTrain = train;
                EventAgregator.Invoke("ResetRouteLine");
            }

        }
        else
        {
            GoNextRoute(train);
        }
    }

    public override void Deactivate(MainTrain train)
    {
        if (!nextRoute)
            return;

        var routeFollower = train.vagons[train.vagons.Length - 1].GetComponent<RouteFollower>();
        routeFollower.currentPoint = newItemPoint;
        routeFollower.currentRoute = newRoute;
        routeFollower.forward = forward;
        routeFollower.target.position = routeFollower.transform.position + routeFollower.transform.forward;
    }

    void GoDepo()
    {
        // The depot choice only changes the informator state; the route stays as it is and
        // nextRoute stays false.
        if (PlayerTrain.InformatorTrain != null)
            PlayerTrain.InformatorTrain.State = AutoInformator.StatusInfo.ToDepo;
        if (view)
        {
            view.onDepoBtnClick -= GoDepo;
            view.onNextRouteBtnClick -= GoNextRoute;
        }
    }

    void GoNextRoute(Train train)
    {
        nextRoute = true;

        train.routeFollower.currentPoint = newItemPoint;
        train.routeFollower.currentRoute = newRoute;
        train.routeFollower.forward = forward;
        train.routeFollower.target.position = train.routeFollower.transform.position + train.routeFollower.transform.forward;
        if (view)
        {
            view.onDepoBtnClick -= GoDepo;
            view.onNextRouteBtnClick -= GoNextRoute;
        }
    }

    /// <summary>
    /// Button handler for the player; it uses the train stored by Activate.
    /// </summary>
    void GoNextRoute()
    {
        nextRoute = true;
        PlayerTrain.routeFollower.currentPoint = newItemPoint;
        PlayerTrain.routeFollower.currentRoute = newRoute;
        PlayerTrain.routeFollower.forward = forward;
        PlayerTrain.routeFollower.target.position = PlayerTrain.routeFollower.transform.position + PlayerTrain.routeFollower.transform.forward;
  
        if (view)
        {
            view.onDepoBtnClick -= GoDepo;
            view.onNextRouteBtnClick -= GoNextRoute;
        }
    }




}
