/*
 * Start and Update are both empty, so the component has no behaviour.
 */
using UnityEngine;

public class SoundsSettings : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {

    }
}
