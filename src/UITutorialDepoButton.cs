/*
 * Takes the player from this scene to the main menu scene and on into the depot. The button
 * detaches itself and survives the load. It then waits for a MainMenu and its depo, calls
 * PlayButton and removes itself.
 */
using UnityEngine;
using System.Collections;
 
public class UITutorialDepoButton : MonoBehaviour
{
    UIWidget widget;
    public UITutorialDepoButton()
    {
       
    }
    void Start()
    {
       
    }
 
    void Update()
    {
        
    }
 
    public void Click()
    {
        // The coroutine runs up to its first yield at once, so the object is already persistent
        // when LoadLevel runs below.
        StartCoroutine(ToDepo());
 
        Application.LoadLevel(0);
       
    }
 
    IEnumerator ToDepo()
    {
        Debug.Log("going to depo");
 
        this.transform.SetParent(null);
        Destroy(widget);
        DontDestroyOnLoad(this.gameObject);
 
        if (Application.isLoadingLevel == true)
        {
            yield return null;
        }
 
 
        Debug.Log("finding mm");
        MainMenu mm = FindObjectOfType<MainMenu>();
        // Polled once per frame until FindObjectOfType returns a MainMenu from the newly loaded
        // scene.
        while (!mm)
        {
            mm = FindObjectOfType<MainMenu>();
            yield return null;
        }
 
        DepoController dc = mm.depo;
        Debug.Log("finding dc");
        while (!dc)
        {
            dc = mm.depo;
            yield return null;
        }
 
 
        if (mm && mm.depo)
        {
            Debug.Log("depo loaded, going to garage");
            mm.PlayButton();
            Destroy(this.gameObject);
        }
        else
        {
            yield return null;
        }
 
       
    }
}
