/*
 * Steers a navigation-agent character toward an assigned target. Awake gathers the agent,
 * character, Rigidbody and Animator, switches the agent off when newSystem is set, and rolls a
 * pace for each instance. SetTarget can replace the target at any time.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;

[RequireComponent(typeof (NavMeshAgent))]
[RequireComponent(typeof (ThirdPersonCharacter))]
public class AICharacterControl : MonoBehaviour
{
    public UnityEngine.AI.NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
    public ThirdPersonCharacter character { get; private set; } // the character we are controlling
    public Transform target;                                    // target to aim for

    float speed = 0.5f;
    private Vector3 targetPos;
    private Vector3 direction;
    public float targetChangeTolerance = 1f;
    /// <summary>
    /// Read only in Awake, so changing it afterwards never enables or disables the agent.
    /// </summary>
    public bool newSystem = false;
    public float lerp;
    public float maxSpeed;
    public float minSpeed;

    private Vector3 vel;
    Rigidbody rb;
    Animator anim;

    private void Awake()
    {
        agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
        character = GetComponent<ThirdPersonCharacter>();
        if (newSystem && agent)
        {
            agent.enabled = false;
        }
        // Random.Range with floats can return either bound, so minSpeed 0.5 and maxSpeed 2 give a
        // pace anywhere in [0.5, 2], and equal bounds give exactly that value.
        speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();

    }


    private void Update()
    {
        if (target != null)
        {
        }
        else
        {
            targetPos = transform.position;
        }
    }
    public void SetTarget(Transform target)
    {
        this.target = target;
    }
}
