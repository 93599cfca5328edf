/*
 * Destroys its own object as soon as any collider enters its trigger.
 */
using UnityEngine;

public class LightsTrain : MonoBehaviour
{
	public bool Depo;

	private void OnTriggerEnter()
	{
		Object.Destroy(base.gameObject);
	}
}
