/*
 * A seat trigger that seats the first boarded passenger allowed to sit who enters it. It frees the
 * seat when that same passenger leaves the trigger.
 */
using UnityEngine;

public class SitPoint : MonoBehaviour
{
    public PassangerController sitPassanger;
    public bool awable = true;

    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    /// <summary>
    /// Seating only happens while the seat is free, the passenger counts as inside a train, and
    /// canSit is still set.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (awable)
        {
            PassangerController ani = col.GetComponentInParent<PassangerController>();
            if (ani)
            {
                if (ani.state == PassangerController.PState.inside && ani.canSit)
                {
                    ani.Sit(transform);
                    awable = false;
                    sitPassanger = ani;
                }
            }
        }
    }

    /// <summary>
    /// Only the seated passenger's own exit frees the seat, so other passengers brushing past do
    /// not clear it.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (awable == false)
        {
            PassangerController ani = col.GetComponentInParent<PassangerController>();
            if (sitPassanger == ani)
            {
                awable = true;
                sitPassanger = null;
            }
        }
    }

    private void ExitPassangers()
    {
    }
}
