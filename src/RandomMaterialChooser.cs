/*
 * Gives each object a random material from mats once, at Start.
 */
using UnityEngine;

public class RandomMaterialChooser : MonoBehaviour
{
    public Material[] mats;
    Renderer rend;
    
    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.material = mats[UnityEngine.Random.Range(0, mats.Length)];
    }
}
