/*
 * Tutorial step that shows its machinist objects, UI and models, hides the opening cut-scene and
 * its skip button, and wires the next button to Deactivate. Deactivate reverses all of this before
 * the base class callbacks fire.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial1_Start : baseTutorial
{
    public GameObject TutorUI;
    public GameObject TutorModels;
    public Button nextButton;
    public GameObject[] machinists;

    public override void Activate()
    {
        Debug.Log("TutorialStart Activate");
        for (int i = 0; i < machinists.Length; i++)
        {
            machinists[i].SetActive(true);
        }

        StartCoroutine(StopingCutScene());

        nextButton.onClick.AddListener(Deactivate);
        TutorUI.SetActive(true);
        TutorModels.SetActive(true);
        base.Activate();
    }

    public override void Deactivate()
    {
        for (int i = 0; i < machinists.Length; i++)
        {
            machinists[i].SetActive(false);
        }
        // Removing all listeners keeps a later Activate from attaching Deactivate twice.
        nextButton.onClick.RemoveAllListeners();
        TutorUI.SetActive(false);
        TutorModels.SetActive(false);
        StopAllCoroutines();
        base.Deactivate();
    }

    IEnumerator StopingCutScene()
    {
        // Polls at each frame end until the cut-scene singleton exists. StopAllCoroutines in
        // Deactivate ends this wait if it never appears.
        while (StartCutScene.Instance == null)
        {
            yield return new WaitForEndOfFrame();
        }
        StartCutScene.Instance.gameObject.SetActive(false);
        EndGameNextButton.Instance.SkipBtn.SetActive(false);
        yield return new WaitForEndOfFrame();
    }
}
