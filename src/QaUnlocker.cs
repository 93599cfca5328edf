/*
 * On scene start in a build whose build_type is "screenshot", shows every unlock object and hides
 * every lock object; other builds leave the scene as it is.
 */
using UnityEngine;

public class QaUnlocker : MonoBehaviour
{
    [SerializeField] private GameObject[] unlockObjects;
    [SerializeField] private GameObject[] lockObjects;

    void Start()
    {
        if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot")
        {
            foreach (var unlockObj in unlockObjects)
            {
                // Null or destroyed entries are skipped.
                if (unlockObj)
                    unlockObj.SetActive(true);
            }
            foreach (var lockObj in lockObjects)
            {
                if (lockObj)
                    lockObj.SetActive(false);
            }
        }
    }
}
