using UnityEngine;

// Портрет машиниста по званию в окне победы/проигрыша.
public class WinLoosePers : MonoBehaviour
{
    public static WinLoosePers Instance;
    public GameObject[] Pers;

    void Awake()
    {
        Instance = this;
        ChangePers(PlayerPrefsHelper.GetInt("persImage", 0));
    }

    public void ChangePers(int index)
    {
        for (int i = 0; i < Pers.Length; i++)
        {
            Pers[i].SetActive(i == index);
        }
    }
}
