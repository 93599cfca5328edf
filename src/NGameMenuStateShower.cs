/*
 * Each frame, shows objects while the game menu is in showOnlyOn and the game is unfinished, and
 * hides them in any other state.
 */
using UnityEngine;

public class NGameMenuStateShower : MonoBehaviour
{
    public NGameMenu.NGameMenuState showOnlyOn;
    public GameObject objects;


    private void Update()
    {
        if (NGameMenu.Instance.State == showOnlyOn)
        {
            // When the state matches but the game has finished, objects keeps its current active
            // state.
            if (!GameController.Instance.FinishStatus)
                objects.SetActive(true);
        }
        else
            objects.SetActive(false);
    }
}
