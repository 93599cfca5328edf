/*
 * Picks a random background sprite at startup and, when ShowSpecial is set, sometimes swaps the
 * usual background object for a special one. On Android, Awake returns at once and the scene's own
 * background stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadImage : MonoBehaviour
{
    public Sprite[] Backs;
    public Image CurBack;
    public GameObject UsualBack;
    public GameObject SpecialBack;
    public bool ShowSpecial = false;

    // Use this for initialization
    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
            return;

        int RandomBack = Random.Range(0, Backs.Length);
        CurBack.sprite = Backs[RandomBack];

        if (ShowSpecial)
        {
            // The roll is 0 to 59, so only 46 to 59 pass: 14 out of 60, about 23 percent.
            int roll = Random.Range(0, 60);
            if (roll > 45)
            {
                SpecialBack.SetActive(true);
                UsualBack.SetActive(false);
            }
        }
    }
}
