using UnityEngine;

public class AudioCostyl : MonoBehaviour
{
    public GameObject s;
    // Update is called once per frame
    void Update()
    {
        if (MenuController.Instance.StatusMenu == MenuController.statusMenu.main)
            s.SetActive(true);
        else
            s.SetActive(false);
    }
}
