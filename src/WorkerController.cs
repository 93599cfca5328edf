/*
 * Sends a navmesh agent between randomly chosen points and passes its speed to the animator's
 * Forward parameter.
 */
using UnityEngine.AI;
using UnityEngine;

public class WorkerController : MonoBehaviour {
	public Animator animControl;
	public NavMeshAgent worker;
	public Transform[] points;
	int pointIndex;
	void Start(){
		pointIndex = Random.Range (0,points.Length);
		worker.SetDestination (points [pointIndex].position);
	}
	void Update(){
		animControl.SetFloat ("Forward", worker.velocity.magnitude);
		// Within 1 unit of the target, a new random point is picked, which may be the same one.
		if (worker.remainingDistance < 1f) {
			pointIndex = Random.Range (0,points.Length);
			worker.SetDestination (points [pointIndex].position);
		}
	}
}
