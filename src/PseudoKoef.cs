/*
 * Shows a random multiplier label and color each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PseudoKoef : MonoBehaviour {

    public Text Description;
    public  Color32 GreatKoef;
    public  Color32 NormKoef;
    public Color32 BadKoef;

    void OnEnable()
    {
        // Rolls 0 to 149, and later checks overwrite earlier ones, so 1 to 50 gives x1, 51 to 100
        // gives x2 and 101 to 149 gives x3.
        float x = Random.Range(0, 150);
        if (x > 0)
        {
            
            Description.text = "x1";
            Description.color = BadKoef;
        }
        if (x > 50)
        {

            Description.text = "x2";
            Description.color = NormKoef;
        }
        if (x > 100)
        {

            Description.text = "x3";
            Description.color = GreatKoef;
        }

    }
}
