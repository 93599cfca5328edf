/*
 * Collects each distinct Train overlapping this object's BoxCollider by rebuilding the box in
 * world space and querying physics.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainScanCollider : MonoBehaviour 
{
	public List<Train> ScanTrain () 
	{
		var trains = new List<Train>();
		var colliders = new List<Collider>();
		
		var boxCollider = GetComponent<BoxCollider>();
		var position = boxCollider.transform.TransformPoint(boxCollider.center);
		// Half of the local size times lossyScale gives world half-extents. Example: size 4 with
		// scale 2 gives 4.
		var extents = Vector3.Scale(new Vector3((boxCollider.size.x / 2), (boxCollider.size.y / 2), (boxCollider.size.z / 2)), boxCollider.transform.lossyScale);
		ExtDebug.DrawBox(position, extents, boxCollider.transform.rotation, Color.white);
		var overlaps = Physics.OverlapBox(position, extents, boxCollider.transform.rotation);

		foreach (var overlap in overlaps)
		{
			var train = overlap.GetComponentInParent<Train>();
			// Several colliders of one train resolve to the same parent Train; Contains keeps it
			// once.
			if (train != null && !trains.Contains(train))
			{
				trains.Add(train);
			}
		}
		return trains;
	}
}
