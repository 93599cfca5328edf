/*
 * Button handler that plays the player train's informator sound, or logs an error when there is
 * none.
 */
using UnityEngine;

public class InformatorBtn : MonoBehaviour {


    public void ClickButtonInformator()
    {
        if (Train.player.InformatorTrain != null)
        {
            Train.player.InformatorTrain.PlaySound();
        }
        else
        {
            Debug.LogError("Информатор проебан");
        }
             
    }
}
