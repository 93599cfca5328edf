/*
 * Route-point action that respawns the train through the spawner once it stops here. Activate
 * subscribes the stop and start handlers and stores the train in lastTrain, which every later step
 * reads, so Activate must run first. Under manual control a stop shows the button; under autopilot
 * it respawns at once. A start hides the button again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChangeCabine : IRouteActivate
{
    //скрипт который отвечает за спавн нового игрока, когда он на остановке и нажал кнопку в UI
    public TrainSpawner spawner;

    [Header ("Кнопка смены кабины:")]
    public Button btnChangeCabine;
    [Header ("Отметить если в данной точке надо показывать выбор игровой сессии:")]
    public bool EndGameHere;
    [Header ("Будет ли доступен ивент при активации:")] 
    MainTrain lastTrain;

    public override void Activate(MainTrain train)
    {
        train.trainController.trainStoped += CheckStopTrain;
        train.trainController.trainStarted += CheckStartTrain;
        train.trainState.SetState(TrainState.State.onDepoEnter);
        lastTrain = train;
    }

    public void Deactivate(object speed=null)
    {
      
        StopAllCoroutines();
        lastTrain.trainController.trainStoped -= CheckStopTrain;
        lastTrain.trainController.trainStarted -= CheckStartTrain;
        btnChangeCabine.gameObject.SetActive(false);
        lastTrain = null;
    }

    void CheckStopTrain()
    {
        if(lastTrain.controlManager.GetControlsType()!=ControlManager.ControlsType.Autopilot)
        {
            btnChangeCabine.gameObject.SetActive(true);
            // Each stop adds one more listener, and they are cleared only when the train starts or
            // after a change.
            btnChangeCabine.onClick.AddListener(ChangeCabine);
        }
        else {
            ChangeCabine();
        }
        
    }

    void CheckStartTrain() {
        btnChangeCabine.gameObject.SetActive(false);
        btnChangeCabine.onClick.RemoveAllListeners();    
    }

    void ChangeCabine()
    {
        spawner.RespawnTrain(lastTrain);
        btnChangeCabine.onClick.RemoveAllListeners();
        if (EndGameHere && lastTrain.isPlayer)
        {
            UICoinCounter.Instance.SelectEndGame(true);

        }
        // Unsubscribes from the train and clears lastTrain, so later stops of this train no longer
        // reach this point.
        Deactivate();
        
    }
}
