/*
 * Models one signal block in a chain of signals. A train entering turns this block and its
 * parallel blocks red and, for the player, points the shared SemaphoreController at the next
 * signal and sets a speed limit. Leaving the next block releases earlier blocks back to orange and
 * then green through depth-limited recursion. Each state change shows one of three lamp objects
 * and refreshes the controller's limit when this signal is its current target.
 */
using UnityEngine;
using System.Collections.Generic;


public class SemItem : MonoBehaviour
{
    [HideInInspector]
    public float koefSpeed = 3.6f;
    [Header("Частота мигания светофора:")] public float timeB;

    public GameObject Green;
    public GameObject Orange;
    public GameObject Red;

    public bool debug;
    
    [Header("Состояние семафора:")] public State stateSem;
    [Header("Ограничение на участке после данного семафора(в КМ):")] public float WarningSpeed;

    public SemItem nextNode; // Следующий семафор
    public SemItem previosNode; // Предидущий семафор

    [Header("Параллельные зоны")] public List<SemItem> parallelNodes = new List<SemItem>();

    /// <summary>
    /// Trains currently inside this block; the block stays red while it holds any, and ClearZones
    /// changes state only once it empties.
    /// </summary>
    public List<MainTrain> trains = new List<MainTrain>();

    private static System.Action apx;

    public enum State {
        Green, Orange, Red
    }

    System.Action onChangeState = () => { };

    private void OnEnable() {
        ChangeState(State.Green);
    }

    private void OnDisable() {
    }

    public List<itemRoute> pointsZone = new List<itemRoute>();

    /// <summary>
    /// The player's limit comes from the state before this method turns the block red, so entering
    /// on orange gives half of WarningSpeed.
    /// </summary>
    public void EnterZone(MainTrain train) {
        if (train.isPlayer && nextNode) {
            SemaphoreController.Instance.curTarget = nextNode;
            SemaphoreController.Instance.WarningLimitObj.SetActive(false);
        }

        trains.Add(train);
        train.trainSpeedLimits.currZone = this;
        if (train.isPlayer)
            train.trainSpeedLimits.SetNewLimit(GetZoneLimit(stateSem), 3.6f);
        ChangeState(State.Red);
        // Parallel blocks share occupancy, so each gets the same train and turns red too.
        foreach (var s in parallelNodes) {
            s.trains.Add(train);
            s.ChangeState(State.Red);
        }

    }

    /// <summary>
    /// iterCount limits how far release spreads back through previosNode and parallel blocks; each
    /// step passes one less and stops at zero.
    /// </summary>
    void ClearZones(State state, MainTrain train, int iterCount = 3) {
        if (iterCount > 0) {
            trains.Remove(train);
            if (trains.Count <= 0) {
                ChangeState(state);

                if (previosNode)
                    previosNode.ClearZones(State.Green, train, iterCount - 1);
            }

            foreach (var s in parallelNodes) {
                s.trains.Remove(train);
                if (s.trains.Count <= 0) {
                    s.ChangeState(State.Orange);
                    s.ClearZones(State.Green, train, iterCount - 1);
                }
            }
        }
    }

    /// <summary>
    /// ExitZone on C removes the train from B, sets B orange if B is empty, then tries to set B's
    /// predecessor green with depth 3, and so on back.
    /// </summary>
    public void ExitZone(MainTrain train) {
        if (previosNode) {
            previosNode.trains.Remove(train);
            previosNode.ClearZones(State.Orange, train, 4);
        }
    }

    /// <summary>
    /// With WarningSpeed 60 this returns 60 on green, 30 on orange and 0 on red.
    /// </summary>
    public float GetZoneLimit(State state) {
        switch (state) {
            case State.Green:
                return WarningSpeed;
            case State.Orange:
                return WarningSpeed/2;
            case State.Red:
                return 0f;
        }

        return WarningSpeed;
    }

    void ChangeModel(State state) {
        // Reads stateSem, which ChangeState assigns just before calling this.
        switch (stateSem) {
            case State.Green:
                Orange.SetActive(false);
                Red.SetActive(false);
                Green.SetActive(true);
                break;
            case State.Orange:
                Orange.SetActive(true);
                Red.SetActive(false);
                Green.SetActive(false);
                break;
            case State.Red:
                Orange.SetActive(false);
                Red.SetActive(true);
                Green.SetActive(false);
                break;
            default:
                break;
        }
    }

    public void ChangeState(State state) {
        if (debug) {
            Debug.LogError($"{this} ChangeState {state}");
        }

        stateSem = state;
        StopAllCoroutines();
        ChangeModel(state);

        // The controller recomputes its limit only when this signal is the one it currently
        // tracks.
        if (SemaphoreController.Instance != null && this == SemaphoreController.Instance.curTarget)
            SemaphoreController.Instance.UpdateLimit();
    }


    private void OnDrawGizmosSelected() {
        switch (stateSem) {
            case State.Green:
                Gizmos.color = new Color(0, 1, 0, .5f);
                break;
            case State.Orange:
                Gizmos.color = new Color(1, 1, 0, .5f);
                break;
            case State.Red:
                Gizmos.color = new Color(1, 0, 0, .5f);
                break;
            default:
                break;
        }

        if (nextNode != null) {
            var dif = nextNode.transform.position - this.transform.position;
            var rot = Quaternion.LookRotation(dif);
            DrawCube(transform.position + dif * .5f, rot, new Vector3(5, 5, dif.magnitude));
        }
    }

    public static void DrawCube(Vector3 position, Quaternion rotation, Vector3 scale) {
        Matrix4x4 cubeTransform = Matrix4x4.TRS(position, rotation, scale);
        Matrix4x4 oldGizmosMatrix = Gizmos.matrix;

        // Combining with the current matrix places, rotates and stretches the unit cube; restoring
        // it keeps later gizmos unaffected.
        Gizmos.matrix *= cubeTransform;

        Gizmos.DrawCube(Vector3.zero, Vector3.one);

        Gizmos.matrix = oldGizmosMatrix;
    }
}
