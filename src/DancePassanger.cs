/*
 * Keeps the passenger's NavMeshAgent, taken from the children if none is assigned, switched off
 * except between the "OpenDoors" and "CloseDoors" events, so it can only navigate while the doors
 * are open.
 */
using UnityEngine;
using UnityEngine.AI;

public class DancePassanger : MonoBehaviour
{
    [SerializeField]
    private NavMeshAgent navAgent;

    private void OnEnable()
    {
        if (navAgent == null)
        {
            navAgent = GetComponentInChildren<NavMeshAgent>();
            if (navAgent == null)
            {
                Debug.LogError("NavAgent Is Empty on DancePassanger" + transform.name);
                enabled = false;
                return;
            }
        }

        // Switched off before subscribing, so the agent stays idle until the next door opening.
        NavAgentOff();
        EventAgregator.AddListener("OpenDoors", NavAgentOn);
        EventAgregator.AddListener("CloseDoors", NavAgentOff);
    }
    void OnDisable()
    {
        EventAgregator.RemoveListener("OpenDoors", NavAgentOn);
        EventAgregator.RemoveListener("CloseDoors",NavAgentOff);
    }

    void NavAgentOn()
    {
        navAgent.enabled = true;
    }
    void NavAgentOff()
    {
        navAgent.enabled = false;
    }
}
