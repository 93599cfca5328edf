/*
 * Runs the depot menu on top of the DepoController on the same object. It has two modes: first
 * pick a train, then pick a level. Arrow clicks cycle the index, buy clicks spend Stats.Exp to
 * unlock the shown item, and SwapButtons shows Buy or Play depending on whether that item is
 * unlocked. Play and Back step between the modes, and past either end they load the next or the
 * previous scene by build index.
 */
using UnityEngine;

public class DepoInterface : MonoBehaviour {
    public enum Mode { trainChooser, levelChooser }

    private DepoController controller;
    public Mode currentMode;

    public GameObject buyButton;
    public GameObject playButton;
    public GameObject money;
    public GameObject levelChooserWidget;

    private UILabel buyLabel;
    private UILabel moneyLabel;

    /// <summary>
    /// The controller must be on the same GameObject; it shows train 0 before the buttons are set
    /// up.
    /// </summary>
    private void Awake() {
        controller = GetComponent<DepoController>();
        controller.ChooseTrain(0);
        SwapButtons();
    }

    /// <summary>
    /// The label is found once and then refreshed every frame, so spending shows up at once.
    /// </summary>
    private void Update() {
        if (!moneyLabel)
            moneyLabel = money.GetComponentInChildren<UILabel>();
        moneyLabel.text = Stats.Exp.ToString();
    }

    public void OnLeftButtonClick() {
        if (currentMode == Mode.trainChooser) {
            int newIndex = controller.currentTrainNum - 1;
            // Going left from index 0 wraps to the last index of the price array, for example 0
            // becomes 2 when there are three prices.
            if (newIndex < 0)
                newIndex = controller.trainPrices.Length - 1;
            controller.ChooseTrain(newIndex);
        }
        else {
            int newIndex = controller.currentLevelNum - 1;
            if (newIndex < 0)
                newIndex = controller.levelPrices.Length - 1;
            controller.ChooseLevel(newIndex);
        }
        SwapButtons();
    }

    public void OnRightButtonClick() {
        if (currentMode == Mode.trainChooser) {
            // Going right wraps with a fixed modulo of 3, so 2 becomes 0 whatever the array
            // lengths are.
            int newIndex = (controller.currentTrainNum + 1) % 3;
            controller.ChooseTrain(newIndex);
        }
        else {
            int newIndex = (controller.currentLevelNum + 1) % 3;
            controller.ChooseLevel(newIndex);
        }
        SwapButtons();
    }

    public void OnPlayButtonClick() {
        if (currentMode == Mode.trainChooser) {
            ChangeMode(Mode.levelChooser);
        }
        else {
            // Loads the scene that follows this one in the build order.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public void OnBackButtonClick() {
        if (currentMode == Mode.levelChooser) {
            ChangeMode(Mode.trainChooser);
        }
        else {
            // In train mode, Back leaves the depot for the scene before this one in the build
            // order.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    void ChangeMode(Mode newMode) {
        if (newMode == Mode.levelChooser) {
            levelChooserWidget.gameObject.SetActive(true);
            // Entering level mode always starts at level 0, so the earlier level choice is not
            // kept.
            controller.ChooseLevel(0);
            currentMode = Mode.levelChooser;
        }
        else {
            levelChooserWidget.gameObject.SetActive(false);
            currentMode = Mode.trainChooser;
        }
    }

    public void OnBuyButtonClick() {
        if (currentMode == Mode.trainChooser) {
            // The test is inclusive, so exact money is enough: with Exp 500 and price 500 the
            // purchase goes through and leaves 0.
            if (Stats.Exp >= controller.trainPrices[controller.currentTrainNum]) {
                Stats.Exp -= controller.trainPrices[controller.currentTrainNum];
                Stats.MakeTrainAvailable(controller.currentTrainNum);
                // Choosing again after the unlock lets ChooseTrain pass its availability check and
                // set the spawn prefab.
                controller.ChooseTrain(controller.currentTrainNum);
                SwapButtons();
            }
        }
        else if (currentMode == Mode.levelChooser) {
            if (Stats.Exp >= controller.levelPrices[controller.currentLevelNum]) {
                Stats.Exp -= controller.levelPrices[controller.currentLevelNum];
                Stats.MakeLevelAvailable(controller.currentLevelNum);
                controller.ChooseLevel(controller.currentLevelNum);
                SwapButtons();
            }
        }
    }

    /// <summary>
    /// Must run after any change of index, mode or unlock, or the Buy and Play buttons show the
    /// wrong state.
    /// </summary>
    void SwapButtons() {
        if (!buyLabel)
            buyLabel = buyButton.GetComponentInChildren<LocalizedUILabel>();
        if (currentMode == Mode.trainChooser) {
            if (Stats.IsTrainAvailable(controller.currentTrainNum)) {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }
            else {
                playButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                buyLabel.text = controller.trainPrices[controller.currentTrainNum].ToString();
            }
        }
        else if (currentMode == Mode.levelChooser) {
            if (Stats.IsLevelAvailable(controller.currentLevelNum)) {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }
            else {
                playButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                buyLabel.text = controller.levelPrices[controller.currentLevelNum].ToString();
            }
        }
    }
}
