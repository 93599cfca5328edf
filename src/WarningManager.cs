/*
 * Singleton popup that shows a localized message in help or warning style and hides it after a
 * delay.
 */
using UnityEngine;

public class WarningManager : MonoBehaviour {

    public static WarningManager Instance;
    public float defaultLifeTime;
    public GameObject warningWindow;
    public UILabel warningLabel;
    public GameObject help;
    public GameObject warning;

    void Awake()
    {
        // A second instance removes only this component, leaving its GameObject in place.
        if(Instance)
        {
            Destroy(this);
        }
        else
        {
            Instance = this;
        }
    }

    public void ShowWarning(string header, bool isHelp = false, float lifeTime = -1f)
    {
        if(lifeTime<0f)
        {
            lifeTime = defaultLifeTime;
        }
        // Cancelling first drops a pending hide from an earlier call, so the new message gets its
        // full lifetime. A negative lifeTime selects defaultLifeTime.
        CancelInvoke();
        HideWarning();
        warningWindow.SetActive(true);
        if (!Localizator.isInited) {
            Localizator.Init();
        }
        warningLabel.text = Localizator.GetString(header);
        help.SetActive(isHelp);
        warning.SetActive(!isHelp);

        Invoke("HideWarning", lifeTime);
    }

    void HideWarning()
    {
        warningWindow.SetActive(false);
    }
}
