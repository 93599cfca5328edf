using UnityEngine.AI;
using UnityEngine;

public class WorkerController : MonoBehaviour {
	public Animator animControl;
	public NavMeshAgent worker;
	public Transform[] points;
	int num;
	void Start(){
		num = (int)Random.Range (0f,points.Length);
		worker.SetDestination (points [num].position);
	}
	void Update(){
		animControl.SetFloat ("Forward", worker.speed);
		if (worker.remainingDistance < 1f) {
			num = (int)Random.Range (0f,points.Length);
			worker.SetDestination (points [num].position);
		}
	}
}
