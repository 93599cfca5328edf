/*
 * On Awake, registers a static instance and announces the current speed unit from Stats as a
 * KphActive or MphActive event; ChangeType does nothing.
 */
using UnityEngine;

public class TypeSpeed : MonoBehaviour
{

    public static TypeSpeed Instance;
    public GameObject GradSpeed;
    public string Metric;

    void Awake()
    {
        Instance = this;

        ChangeType(false);
        ChangeMetric(false);

    }

    public void ChangeType(bool change)
    {



    }

    public void ChangeMetric(bool change)
    {
        
        if (change)
        {
            // With change set, the unit toggles: a metric of exactly 1.65 calls SetMetric(true)
            // and announces kph, and any other value calls SetMetric(false) and announces mph.
            if (Stats.GetMetric() == 1.65f)
            {
                Stats.SetMetric(true); 
                EventAgregator.Invoke("KphActive");
            }
            else
            {
                Stats.SetMetric(false);
                EventAgregator.Invoke("MphActive");
            }
        }

        else
        {
            // Without change, 1.65 is labelled MPH and any other value KMH.
            if (Stats.GetMetric() == 1.65f)
            {
                Metric = "MPH";
                EventAgregator.Invoke("MphActive");
            }
            else
            {
                Metric = "KMH";
                EventAgregator.Invoke("KphActive");
            }
        }
    }


}
