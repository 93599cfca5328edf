using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only in builds whose build_type is "screenshot", hides BlockVip and shows Vip on every frame.
/// </summary>
public class ScreenshotItem : MonoBehaviour {

    public GameObject BlockVip;
    public GameObject Vip;

    bool screenshot;
  
	void Start () {
		if (AMConfigsParser.AMBuildParamsInside.build_type != "screenshot")
        {
            this.enabled = false;
        } 
        else
        {
            screenshot = true;
        }
	}
	
	private void OnDisable()
	{
        // Start runs only once, so the forcing does not resume after re-enabling.
        screenshot = false;
	}

    private void Update()
    {
        if (screenshot)
        {
            BlockVip.SetActive(false);
            Vip.SetActive(true);
        }
    }
}
