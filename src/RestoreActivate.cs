/*
 * Shows the Restore object on every platform except Android, where Start hides it.
 */
using UnityEngine;

public class RestoreActivate : MonoBehaviour {

    public GameObject Restore;


    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Restore.SetActive(false);
        }
        else
        {
            Restore.SetActive(true);
        }

    }


}
