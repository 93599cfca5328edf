/*
 * When a collider tagged CharacterMode enters this trigger, raises the PlayerExitStationGame
 * event.
 */
using UnityEngine;

public class ExitStationPlayer : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("CharacterMode"))
        {
            EventAgregator.Invoke("PlayerExitStationGame");
        }
    }
}
