/*
 * Shows the repost button one second after enable, but only if Window is active, the graphs page
 * number is 1 and MainStat is hidden. Disabling hides the button again.
 */
using UnityEngine;

public class ShareActivator : MonoBehaviour {
    public static ShareActivator Instance;
    public GameObject Window;
    public GameObject MainStat;
    void OnEnable()
    {
        // Cancelling first keeps repeated enables from stacking several pending calls.
        CancelInvoke("Activate");
        Invoke("Activate", 1f);
        if (Instance == null) {
            Instance = this;
        }
    }

    public void LateActivate() {
        Invoke("Activate", 1f);
    }

    private void Activate()
    {
        if (Window.activeSelf == true&&GraphsManager.Instance.numPage==1&&!MainStat.activeSelf)
        {
            RepostManager.Instance.SetBtn(true);
        }
    
    }

    void OnDisable()
    {
        RepostManager.Instance.SetBtn(false);
    }
}
