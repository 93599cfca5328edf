/*
 * Drives the per-train cutscene viewer. SelectTrainCut hides the main camera and turns on
 * auto-watching. SelectCam then activates that train's cutscene object, switches its camera and
 * starts a timer that calls SelectNewCam every five seconds to move to the next camera. OffCams
 * stops the timer, hides every cutscene object and turns auto-watching off.
 */
using UnityEngine;

public class CutScenesMenu : MonoBehaviour {
    public static CutScenesMenu Instance;
    
    public GameObject[] TrainsCut = new GameObject[4];
    public CutSceneItem[] cameraItems = new CutSceneItem[4];
    public GameObject MainCam;
    int numCut;
    bool continueTween;
    public bool watchAuto;

    void Start() {
        Instance = this;
    }

    public void SelectTrainCut(int trainIndex) {
        this.MainCam.SetActive(false);
        this.watchAuto = true;
        SelectCam(trainIndex);
    }

    public void SelectCam(int trainIndex) {
        // numCut is remembered so that the repeating SelectNewCam keeps cycling the same train's
        // cameras.
        this.numCut = trainIndex;
        foreach (GameObject item in TrainsCut) {
            item.SetActive(false);
        }
        if (this.watchAuto) {
            // Cancelling first means that only one repeating timer runs when the viewer switches
            // to another train.
            CancelInvoke("SelectNewCam");
            TrainsCut[trainIndex].SetActive(true);
            cameraItems[trainIndex].SelectRandomCam();
            InvokeRepeating("SelectNewCam", 5, 5);
        }
    }

    public void OffCams() {
        foreach (GameObject item in TrainsCut) {
            item.SetActive(false);
        }
        CancelInvoke("SelectNewCam");
        this.watchAuto = false;
    }

    private void SelectNewCam() {
        this.TrainsCut[this.numCut].SetActive(true);
        this.cameraItems[this.numCut].SelectRandomCam();
    }
}
