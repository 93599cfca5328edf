/*
 * Switches the menu view between the main camera and a front camera. The front camera glides by
 * tween from wherever it is now to the first entry of frontCamPos. Each switch plays a click sound
 * and reports the view choice to analytics.
 */
using UnityEngine;

public class FrontCamera : MonoBehaviour {
    //сопутствующие компоненты
    public static FrontCamera Instance;
    public GameObject MainCam;
    public GameObject FrontCam;
    public Transform[] frontCamPos;
    TweenPosition FrontCamT;

    void Start()
    {
        Instance = this;
        // The tween is cached in Start, so SetFrontCam can only be used after Start has run.
        FrontCamT = FrontCam.GetComponent<TweenPosition>();
    }

    public void ChangePosFront()
    {
        int posIndex = 0;
    }

    public void SetFrontCam()
    {
        CutScenesMenu.Instance.OffCams();
        int posIndex = 0;

        // Starting the tween from the current local position avoids a jump if the camera was left
        // somewhere else.
        FrontCamT.from = new Vector3
        (FrontCam.transform.localPosition.x,
        FrontCam.transform.localPosition.y,
        FrontCam.transform.localPosition.z);

        FrontCamT.to = new Vector3
        (frontCamPos[posIndex].localPosition.x,
        frontCamPos[posIndex].localPosition.y,
        frontCamPos[posIndex].localPosition.z);


        FrontCamT.ResetToBeginning();
        FrontCamT.PlayForward();

        FrontCam.SetActive(true);
        // The main camera is turned off only after the front camera is active.
        MainCam.SetActive(false);
        SoundPlayer.Instance.PlayClick();
        AnalyticsGame.SelectViewMenu(0);
    }

    public void Reset()
    {
        AnalyticsGame.SelectViewMenu(1);
        FrontCam.SetActive(false);
        MainCam.SetActive(true);
        CutScenesMenu.Instance.OffCams();
        SoundPlayer.Instance.PlayClick();
    }
}
