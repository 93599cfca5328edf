using UnityEngine;

public class AudioCostyl : MonoBehaviour
{
    public GameObject s;
    // Update is called once per frame
    void Update()
    {
        if (NGameMenu.Instance.State==MenuState.MainMenu)
            s.SetActive(true);
        else
            s.SetActive(false);
    }
}
