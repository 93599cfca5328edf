/*
 * Attaches an empty behaviour; Start and Update do nothing.
 */
using UnityEngine;

public class ItemPrize : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
