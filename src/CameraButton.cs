/*
 * Routes a UI click to the player train's camera change, and hides the button whenever ActivateBtn
 * receives true.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraButton : MonoBehaviour
{
    public static CameraButton Instance;

    public GameObject Button;

    private void Awake() {
        Instance = this;
    }

    public void ButtonClick() {
        Train.player.trainUserController.ChangeCam();
    }

    public void ActivateBtn(bool input) {
        Button.SetActive(!input);
    }
}
