/*
 * Enables and refreshes the listed NavMesh links when the parent train stands at a station, and
 * disables them when it moves. Start polls once a second until the parent's trainState exists,
 * then subscribes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class TrainNavMeshLinks : MonoBehaviour
{
	public List<NavMeshLink> links = new List<NavMeshLink>();

	private IEnumerator Start()
	{
		while (GetComponentInParent<Train>().trainState == null)
		{
			yield return new WaitForSeconds(1f);
		}
		GetComponentInParent<Train>().trainState.onStateChange += UpdateLinks;
	}

	private void UpdateLinks(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{
			links.ForEach(delegate(NavMeshLink link)
			{
				link.enabled = true;
				link.UpdateLink();

            }
			);
		}
		if (state == TrainState.State.onMove)
		{
			links.ForEach(delegate(NavMeshLink link)
			{
				link.enabled = false;
            }
			);
		}
	}
}
