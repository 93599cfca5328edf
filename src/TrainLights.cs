using UnityEngine;

// Свет поезда игрока: фары и свет в кабине переключаются кнопками кабины (SwitchCabine),
// при запуске поезда свет в кабине включается.
public class TrainLights : MonoBehaviour
{
    public GameObject[] HeadLights;
    public GameObject[] CabineLights;

    void OnEnable()
    {
        SwitchCabine.LightEvent += SwitchHeadLights;
        SwitchCabine.CabineLEvent += SwitchCabineLights;
        SwitchCabine.StartEvent += StartLights;
    }

    void OnDisable()
    {
        SwitchCabine.LightEvent -= SwitchHeadLights;
        SwitchCabine.CabineLEvent -= SwitchCabineLights;
        SwitchCabine.StartEvent -= StartLights;
    }

    bool IsPlayer()
    {
        return Train.player != null && GetComponentInParent<Train>() == Train.player;
    }

    void SwitchHeadLights()
    {
        if (IsPlayer())
        {
            Switch(HeadLights);
        }
    }

    void SwitchCabineLights()
    {
        if (IsPlayer())
        {
            Switch(CabineLights);
        }
    }

    void StartLights()
    {
        if (IsPlayer())
        {
            foreach (GameObject light in CabineLights)
            {
                light.SetActive(true);
            }
        }
    }

    void Switch(GameObject[] lights)
    {
        foreach (GameObject light in lights)
        {
            light.SetActive(!light.activeSelf);
        }
    }
}
