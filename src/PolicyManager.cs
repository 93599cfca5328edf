/*
 * Keeps the policy button hidden, rechecking once per second while enabled, and can open the
 * privacy URL.
 */
using UnityEngine;

public class PolicyManager : MonoBehaviour {
    public GameObject PolicyBtn;

    private void OnEnable()
    {
        InvokeRepeating("CheckPolicy", 0f, 1f);
    }

    private void OnDisable()
    {
        CancelInvoke("CheckPolicy");
    }

    void CheckPolicy()
    {
        PolicyBtn.SetActive(false);

    }

    public void OpenPolicy()
    {
        Application.OpenURL(AMEvents.Policy.GetPrivacyUrl());
           }
}
