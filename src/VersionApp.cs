/*
 * Shows LoaderBundle.currentPlatformBundle in the sibling Text component each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionApp : MonoBehaviour
{
    Text text;

    void OnEnable()
    {
        text = GetComponent<Text>();
        text.text = LoaderBundle.currentPlatformBundle;
    }
}
