/*
 * Keeps butt hidden until the store manager reports it is initialized, then shows it.
 */
using UnityEngine;

public class buttHider :MonoBehaviour {
	public GameObject butt;
	void Awake(){
		butt.SetActive (false);
	}
		

	void HandleAction(bool obj){
		if (obj) {
			butt.SetActive (true);
		}
	}

	void Update(){
		if (PELLATORStoreManager.Instance.inited) {
			butt.SetActive (true);
		}
	}
}
