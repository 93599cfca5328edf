/*
 * Shows MGButton only while NMenu is in its Normal state, polling each frame and acting only when
 * the state differs from the last one seen.
 */
using UnityEngine;

public class MGC : MonoBehaviour
{
    public GameObject MGButton;
    /// <summary>
    /// Starts at the enum's default value, so a menu that begins in that state triggers no update
    /// until its first change.
    /// </summary>
    private NMenu.NMenuState prev;

    private void Start()
    {
    }

    private void Update()
    {
        if (NMenu.Instance.State != prev)
        {
            OnStateChanged();

            prev = NMenu.Instance.State;
        }
    }

    private void OnStateChanged()
    {
        MGButton.SetActive(NMenu.Instance.State == NMenu.NMenuState.Normal);
    }
}
