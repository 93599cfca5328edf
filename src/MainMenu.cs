/*
 * Drives a start screen, garage, map flow that ends by showing a loading widget and loading the
 * "game" scene. The current mode decides which panel is active and whether the shared play or buy
 * button shows. Every mode change and every train or level choice goes through
 * UpdatePlayBuyButton, so the buttons track whether the current selection is available. Selection,
 * prices and purchases come from a DepoController found in the scene at start.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public enum MenuMode {StartScreen, Garage, Map, Loading}
    public MenuMode mode;

    public UILabel buyLabel;
    public UIWidget buyButton;
    public UIWidget playButton;

    public UIWidget  loading;
    public UIWidget garage;
    public UIWidget map;
    public UIWidget startScreen;
    
    public UIButton[] garageButtons;
    public UIButton[] mapButtons;

    [HideInInspector]
    public DepoController depo;

    // Use this for initialization
    void Start() {
        // This must run first, because ChooseTrain0 and ChooseLevel0 below call into depo.
        depo = FindObjectOfType<DepoController>();

        ChangeMode(MenuMode.StartScreen);

        // Preselects train 0 and level 0 so the depo and the highlighted buttons hold a valid
        // selection before any press; each call also plays the click sound.
        ChooseTrain0();
        ChooseLevel0();

        UpdatePlayBuyButton();
    }

    // Update is called once per frame
    void Update() {
    
    }

    void ChangeMode(MenuMode newMode) {
        mode = newMode;
        garage.gameObject.SetActive(mode == MenuMode.Garage);
        map.gameObject.SetActive(mode == MenuMode.Map);
        startScreen.gameObject.SetActive(mode == MenuMode.StartScreen);

        // The next line then makes the loading widget active in every mode, so its visibility
        // rests on alpha alone: 1 in Loading, 0 otherwise.
        loading.gameObject.SetActive(mode == MenuMode.Loading);
        loading.gameObject.SetActive(true);
        loading.alpha = mode == MenuMode.Loading ? 1 : 0;

        UpdatePlayBuyButton();
    }


    /// <summary>
    /// In Garage or Map, play shows when the selected train or level is available; otherwise buy
    /// shows with its depo price. In StartScreen and Loading both are hidden. Example: Map with
    /// level 2 unavailable hides play and puts levelPrices[2] on buyLabel.
    /// </summary>
    private void UpdatePlayBuyButton() {

        if(mode == MenuMode.Garage) {
            if(Stats.IsTrainAvailable(depo.currentTrainNum)) {
                playButton.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
            }
            else {
                playButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                buyLabel.text = depo.trainPrices[depo.currentTrainNum] + "";
            }
        }
        else if(mode == MenuMode.Map) {
            if(Stats.IsLevelAvailable(depo.currentLevelNum)) {
                playButton.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
            }
            else {
                playButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                buyLabel.text = depo.levelPrices[depo.currentLevelNum] + "";
            }
        }
        else {
            buyButton.gameObject.SetActive(false);
            playButton.gameObject.SetActive(false);
        }
    }

    public void PlayButton() {
        SoundPlayer.Instance.PlayClick();

        if(mode == MenuMode.StartScreen) {
            ChangeMode(MenuMode.Garage);
        }
        else if(mode == MenuMode.Garage) {
            ChangeMode(MenuMode.Map);
        }
        else if(mode == MenuMode.Map) {
            // Switching to Loading first makes the loading widget opaque and hides both buttons
            // before the scene load begins.
            ChangeMode(MenuMode.Loading);

            CustomLevelLoader.LoadLevel("game");
        }
    }

    public void BackButton() {
        SoundPlayer.Instance.PlayClick();

        if(mode == MenuMode.Garage) {
            ChangeMode(MenuMode.StartScreen);
        }
        else if(mode == MenuMode.Map) {
            ChangeMode(MenuMode.Garage);
        }
    }

    public void BuyButton() {
        SoundPlayer.Instance.PlayClick();

        if(mode == MenuMode.Garage) {
            depo.BuyTrain(depo.currentTrainNum);
        }
        else if(mode == MenuMode.Map) {
            depo.BuyLevel(depo.currentLevelNum);
        }

        // Availability is re-checked after the purchase attempt, so a buy that succeeds swaps to
        // play, and one that fails keeps buy with its price.
        UpdatePlayBuyButton();
    }

    /// <summary>
    /// Resets every garage button's alpha to 1, then sets the chosen one to 0.5, so only one looks
    /// selected; i must index into garageButtons.
    /// </summary>
    void SelectTrain(int i) {
        SoundPlayer.Instance.PlayClick();

        foreach(UIButton button in garageButtons) {
            button.defaultColor = new Color(button.defaultColor.r, button.defaultColor.g, button.defaultColor.b, 1f);
        }
        garageButtons[i].defaultColor = new Color(garageButtons[i].defaultColor.r, garageButtons[i].defaultColor.g, garageButtons[i].defaultColor.b, 0.5f);
    }

    void SelectLevel(int i) {
        SoundPlayer.Instance.PlayClick();

        foreach(UIButton button in mapButtons) {
            button.defaultColor = new Color(button.defaultColor.r, button.defaultColor.g, button.defaultColor.b, 1f);
        }
        mapButtons[i].defaultColor = new Color(mapButtons[i].defaultColor.r, mapButtons[i].defaultColor.g, mapButtons[i].defaultColor.b, 0.5f);
    }


    /// <summary>
    /// These are fixed-index button handlers: tell the depo, refresh play/buy for the new
    /// selection, then move the highlight.
    /// </summary>
    public void ChooseTrain0() {
        depo.ChooseTrain(0);
        UpdatePlayBuyButton();
        SelectTrain(0);
    }

    public void ChooseTrain1() {
        depo.ChooseTrain(1);
        UpdatePlayBuyButton();
        SelectTrain(1);
    }

    public void ChooseTrain2() {
        depo.ChooseTrain(2);
        UpdatePlayBuyButton();
        SelectTrain(2);
    }


    public void ChooseLevel0() {
        depo.ChooseLevel(0);
        UpdatePlayBuyButton();
        SelectLevel(0);
    }

    public void ChooseLevel1() {
        depo.ChooseLevel(1);
        UpdatePlayBuyButton();
        SelectLevel(1);
    }

    public void ChooseLevel2() {
        depo.ChooseLevel(2);
        UpdatePlayBuyButton();
        SelectLevel(2);
    }
}
