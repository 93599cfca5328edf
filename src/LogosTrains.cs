/*
 * Swaps the main icon to match the train selected in TrainsManagerInterface whenever
 * "ClickTrainUp" fires while this object is enabled. The switch maps each train name to a fixed
 * index, so IcnTrains needs at least 19 sprites in that order. A name that isn't listed leaves the
 * current icon in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogosTrains : MonoBehaviour
{
    public Image MainIcn;
    public Sprite[] IcnTrains;
    public string NameTrain;

    void Start()
    {
        
    }

    void OnEnable()
    {
        EventAgregator.AddListener("ClickTrainUp", SetTrainIcn);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("ClickTrainUp", SetTrainIcn);
    }

    public void SetTrainIcn()
    {
        NameTrain = TrainsManagerInterface.Instance.NameTrain;
        switch (NameTrain)
        {
            // "TatraT3" and "81-720" both use sprite 4.
            case "TatraT3":
            MainIcn.sprite = IcnTrains[4];
            break;

            case "81-717.2M":
            MainIcn.sprite = IcnTrains[0];
            break;

            case "81-717.5":
            MainIcn.sprite = IcnTrains[1];
            break;

            case "AYG-27":
            MainIcn.sprite = IcnTrains[2];
            break;

            case "81-540.1":
            MainIcn.sprite = IcnTrains[3];
            break;

            case "81-720":
            MainIcn.sprite = IcnTrains[4];
            break;

            case "DKZ15":
            MainIcn.sprite = IcnTrains[5];
            break;

            case "81-722":
            MainIcn.sprite = IcnTrains[6];
            break;

            case "81-740":
            MainIcn.sprite = IcnTrains[7];
            break;

            case "81-707.E":
            MainIcn.sprite = IcnTrains[8];
            break;

            case "BRC-482":
            MainIcn.sprite = IcnTrains[9];
            break;

            case "R-68":
            MainIcn.sprite = IcnTrains[10];
            break;

            case "MF-01":
            MainIcn.sprite = IcnTrains[11];
            break;

            case "F76":
            MainIcn.sprite = IcnTrains[12];
            break;

            case "R-160":
            MainIcn.sprite = IcnTrains[13];
            break;

            case "Santa":
            MainIcn.sprite = IcnTrains[14];
            break;

            case "81-714.6":
            MainIcn.sprite = IcnTrains[15];
            break;

            case "81-7021":
            MainIcn.sprite = IcnTrains[16];
            break;

            case "M200":
            MainIcn.sprite = IcnTrains[17];
            break;

            case "81-717.5M":
            MainIcn.sprite = IcnTrains[18];
            break;
        }
    }
}
