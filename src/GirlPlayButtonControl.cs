/*
 * Swaps the idle button for the action button, then hides the action button three seconds later
 * through a named Invoke; Replay restores the idle button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GirlPlayButtonControl : MonoBehaviour {

	public GameObject GirlIdleBtn;
	public GameObject GirlActionBtn;

	private bool moveGirl;

	public void PlayGirl(){

        GirlIdleBtn.SetActive(false);
		GirlActionBtn.SetActive(true);
		Invoke ("DelayOff", 3f);
	}

	public void Replay(){
		GirlIdleBtn.SetActive(true);
		GirlActionBtn.SetActive(false);
	}

    void DelayOff()
    {
        GirlActionBtn.SetActive(false);
    }
}
