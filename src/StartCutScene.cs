/*
 * Runs the opening sequence in which the player starts the train by working a series of switches.
 * Each CheckTumbler call advances operation through four steps that play sounds and tweens, and
 * the last step schedules PreGo, which shows the panels and calls Go. Go switches to the cutscene
 * cameras, changes camera after 3 seconds and calls End after 7. FixedUpdate ends the sequence
 * early once the train moves. End restores the main camera and destroys this object; Cancel and
 * SkipCut jump straight to Go.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////
//Этот модуль отвечает за кат сцену где включается поезд.
//Этот модуль независимый, по необходимости можно просто отключить объект.
/////////////////////////////////////////////////////////////////////////////
public class StartCutScene : MonoBehaviour {

    [Header("Модуль стартовой кат сцены где включается поезд")]
    public static StartCutScene Instance;

    public GameObject StartCamera;
    public GameObject MainCam;
    /// <summary>
    /// Needs at least two entries: Go uses index 0 and ChangeCam uses index 1.
    /// </summary>
    public GameObject[] CamsCut;
    public GameObject[] Panels;
    public GameObject Lenses;
    /// <summary>
    /// Holds one tween per switch step, indexed 0 to 3. A missing entry only skips that step's
    /// animation.
    /// </summary>
    public UITweener[] tP;
    public TweenPosition shakeCam;
    public int operation;
    [HideInInspector]
    public bool end1stCut;
    /// <summary>
    /// Defaults to an empty action so the last switch step can call it without a null check.
    /// </summary>
    public System.Action onEndCutScene = () => { return; };

    [Header("Модуль независимый, по необходимости можно просто отключить объект")]
    float duration = 1;

    public void CheckTumbler() {
        SoundPlayer.Instance.Play("tumbler", 1);
        // Steps 0 to 2 each advance operation. Step 3 leaves it at 3 for PreGo to raise to 4, and
        // after that a call only plays the switch sound.
        switch (this.operation) {
            case 0:
                Invoke("ShakeCam",0.3f);
                if (this.tP[0]) {
                    tP[0].PlayForward();
                }
                EndGameNextButton.Instance.StartAudioEngine();
                this.operation += 1;
            break;
            case 1:
                if (this.tP[1]) {
                    tP[1].PlayForward();
                }
                if (SwitchCabine.Instance != null) {
                    // The cab light is skipped for train prefab 6 and whenever a tutorial
                    // controller exists.
                    if (TrainSpawnManager.currentPrefab != 6 && TutorialController.Instance == null)
                    {
                        SwitchCabine.Instance.StartLightCab();
                    }
                }
                this.operation += 1;
            break;
            case 2:
                SoundPlayer.Instance.Play("break1", 1);
                if (this.tP[2]) {
                    tP[2].PlayForward();
                }
                this.operation += 1;
            break;
            case 3:
                SoundPlayer.Instance.Play("train_pneumo", 1);
                if (this.tP[3]) {
                    tP[3].PlayForward();
                }
            EndGameNextButton.Instance.tutor = false;
            EndGameNextButton.Instance.OffSkip();
            Tumbler.Instance.Reset();
            // PreGo runs one second later, but onEndCutScene fires immediately.
            Invoke("PreGo",1);
                onEndCutScene();
            break;
        }
    }

    private void ShakeCam() {
        SoundPlayer.Instance.Play("startengine",1);
        shakeCam.PlayForward();
    }

    /// <summary>
    /// Shows the start camera with the lenses hidden and plays the door sound as soon as the object
    /// loads.
    /// </summary>
    void Awake()
    {
        Instance = this;
        this.Lenses.SetActive(false);
        this.StartCamera.SetActive(true);
        SoundPlayer.Instance.Play("doorclose", 1);
    }
    /// <summary>
    /// Skips the remaining switch steps. SkipCut calls Go, and End then runs immediately, so the
    /// main camera returns without the timed camera shots.
    /// </summary>
    public void Cancel() {
        this.LenseOn();
        EndGameNextButton.Instance.MaySkip();
        this.SkipCut();
        this.End();
    }
    void PreGo() {
        if (this.Panels != null) {
            foreach (GameObject item in Panels) {
                item.SetActive(true);
            }
        }
        this.Go();
        this.operation += 1;
    }
    void FixedUpdate() {
        // A train speed above 0.1 ends the cutscene at once, even during the switch steps.
        // Cancelling the pending End keeps it from running a second time.
        if (Train.player.trainController.speed > 0.1f) {
            CancelInvoke("End");
            this.End();
        }
    }
    public void Go() {
        this.StartCamera.SetActive(false);
        this.MainCam.SetActive(false);
        this.CamsCut[0].SetActive(true);
        // The lenses come on after 1.5 seconds, but only when no tutorial is running.
        if (TutorialController.Instance == null)
        {
            Invoke("LenseOn", 1.5f);
        }
        Invoke("ChangeCam", 3);
        Invoke("End",7);
        this.end1stCut = true;
    }
    void LenseOn() {
        this.Lenses.SetActive(true);
    }
    void ChangeCam() {
        this.CamsCut[0].SetActive(false);
        // Camera 1 is shown only while the main camera is still off, so an early return to
        // gameplay is not overridden.
        if (!this.MainCam.activeSelf) {
            this.CamsCut[1].SetActive(true);
        }
        
    }

    void End() {
        this.Lenses.SetActive(true);
        foreach (GameObject item in this.CamsCut) {
            item.SetActive(false);
        }
        
        this.MainCam.SetActive(true);
        // The main camera is the only camera left active before this object removes itself.
        Destroy(this.gameObject);
    }

    public void SkipCut() {
        SoundPlayer.Instance.Play("startengine", 1);
        SoundPlayer.Instance.Play("train_pneumo", 1);
        if (this.Panels != null)
        {
            foreach (GameObject item in Panels)
            {
                item.SetActive(true);
            }
        }
        if (SwitchCabine.Instance != null && TrainSpawnManager.currentPrefab != 6) {
            SwitchCabine.Instance.StartLightCab();
        }
        this.Go();
    }
}
