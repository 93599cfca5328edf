/*
 * Spins this object about its forward axis at speed degrees per second.
 */
using UnityEngine;

public class LoadingIndicator : MonoBehaviour {
	public float speed;
	private Transform tform;
	
	void Start () {
		tform = transform;
	}

	void Update () {
		tform.Rotate(tform.forward, Time.deltaTime*speed, Space.Self);
	}
}
