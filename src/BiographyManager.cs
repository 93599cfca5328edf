/*
 * Fills a train biography panel. SetInfo writes the spec texts and takes the name from
 * TrainsManagerInterface.Instance, then hides every flag and photo slot and reveals only as many
 * as sprites are given. Instance is set in OnEnable, so callers can reach the panel only after it
 * has been enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiographyManager : MonoBehaviour {
    public static BiographyManager Instance;
    public Text Biography;
    public Text NameTrain;
    public Text Power;
    public Text Lenght;
    public Text Weight;
    public Text Capacity;
    public GameObject[] Photos;
    public GameObject[] Flags;
    public GameObject BioBtn;

    void OnEnable()
    {
        Instance = this;
    }

    public void SetInfo(string BiographyInput, string inputPower, string inputLenght, string inputCapacity, 
        string inputWeight, Sprite[] inputFlags, Sprite[] inputPhotos)
    {
        NameTrain.text = TrainsManagerInterface.Instance.NameTrain;
        Power.text = inputPower;
        Lenght.text = inputLenght;
        Capacity.text = inputCapacity;
        Weight.text = inputWeight;
        Biography.text = BiographyInput;
        foreach(GameObject GO in Flags)
        {
            GO.SetActive(false);
        }
        foreach (GameObject GO in Photos)
        {
            GO.SetActive(false);
        }
        // Slots are filled by index, so inputFlags must not be longer than Flags, and the same
        // holds for photos. Each slot needs an Image component. With 2 flags and 4 slots, slots 0
        // and 1 show and slots 2 and 3 stay hidden.
        for (int i = 0; i < inputFlags.Length; i++)
        {
            Flags[i].GetComponent<Image>().sprite = inputFlags[i];
            Flags[i].SetActive(true);
        }
        for (int i = 0; i < inputPhotos.Length; i++)
        {
            Photos[i].GetComponent<Image>().sprite = inputPhotos[i];
            Photos[i].SetActive(true);
        }
    }

}
