using UnityEngine;

public class TrainState : MonoBehaviour {

    public enum State
    {
        inTunnel,
        onStationEnter,
        onStationStay,
        onStationExit,
        onDepoEnter,
        empty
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
