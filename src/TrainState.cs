/*
 * Holds a train's current state and notifies onStateChange subscribers on every SetState call,
 * even when the state has not changed.
 */
using UnityEngine;

public class TrainState : MonoBehaviour {

    public enum State
    {
        inTunnel,
        onStationEnter,
        onStationStay,
        onStationExit,
        onDepoEnter,
        empty,
        /// <summary>
        /// Aliases share their values, so onMove equals onStationExit and goStation equals
        /// inTunnel.
        /// </summary>
        onMove = onStationExit, // двери закрыты, поезд тронулся со станции
        goStation = inTunnel // поезд ушёл со станции
    }

    [SerializeField] private State curentState;
    public System.Action<State> onStateChange = (state) => { };

    public State GetCurentState()
    {
        return curentState;
    }

    public void SetState(State state)
    {
        curentState = state;
        onStateChange(curentState);
    }


}
