using UnityEngine.AI;
using UnityEngine;

public class WorkerController : MonoBehaviour {
	public Animator animControl;
	public NavMeshAgent worker;
	public Transform[] points;
	int num;
	void Start(){
		num = Random.Range (0,points.Length);
		worker.SetDestination (points [num].position);
	}
	void Update(){
		animControl.SetFloat ("Forward", worker.velocity.magnitude);
		if (worker.remainingDistance < 1f) {
			num = Random.Range (0,points.Length);
			worker.SetDestination (points [num].position);
		}
	}
}
