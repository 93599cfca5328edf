/*
 * Scene-wide signal display that shows at most one of two object groups. Awake keeps the first
 * instance, destroys the component on later ones and hides both groups. ShowGo and ShowStop hide
 * everything before enabling their own group, so switching never leaves both visible.
 */
using UnityEngine;

public class Semaphore : MonoBehaviour
{

    public static Semaphore Instance;

    public GameObject[] Go;
    public GameObject[] Stop;

    void Awake()
    {
        if (Instance)
            Destroy(this);
        else
            Instance = this;

        HideAll();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowGo()
    {
        HideAll();
        foreach (GameObject g in Go)
        {
            g.SetActive(true);
        }
    }

    public void ShowStop()
    {
        HideAll();
        foreach (GameObject g in Stop)
        {
            g.SetActive(true);
        }
    }

    public void HideAll()
    {
        foreach (GameObject g in Go)
        {
            g.SetActive(false);
        }
        foreach (GameObject g in Stop)
        {
            g.SetActive(false);
        }
    }
}
