/*
 * Drives the main menu through three statuses: main, train selection and map selection. Start sets
 * the singleton and one-time PlayerPrefs markers. PlayBtn either hands off to the tutorial or
 * schedules DelaySelect and then ActivePanel, which switch to train selection and tween the camera
 * and level panel in. GoToMapSelect moves on to maps, and BackBtn closes nested panels first
 * before tweening everything back to main. GoToLevel writes the chosen train and map into static
 * spawn settings and loads a scene picked by VIP ownership.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuController : MonoBehaviour
{
    public enum statusMenu
    {
        main,
        selectTrains,
        selectMap
    }

    public static MenuController Instance;

    public Animator[] santaDance;
    public CutScenesMenu CutSceneScript;
    public GameObject LevelContainer;
    public GirlPlayButtonControl gpB;

    public TweenTransform BackTween;
    public Transform levelPointTo;
    public Transform levelPointFrom;

    public TweenRotation rotationCam;

    public TweenAlphaCanvas LogoGame;

    public TweenTransform Girl;
    public GameObject TrainChooseGUI;

    /// <summary>
    /// Only index 0 is read, by ChangeCamPos.
    /// </summary>
    public Transform[] posCam = new Transform[4];
    public TweenPosition tweenCam;
    public Transform CameraTransform;
    public GameObject CanvasSelectTrains;
    public GameObject InfoBtn;
    public GameObject NextButton;
    public GameObject TrainsUI;
    public GameObject MapsContainer;
    public GameObject BioContainer;
    public ColorChangerController ColorController;
    public GameObject TrainPanel;

    public GameObject Shop;
    public GameObject NameContainer;
    public GameObject Info;
    public GameObject SelectWindow;

    public GameObject AlarmWindow;
    public GameObject[] StartBtns;
    public GameObject LockWindow;

    private int stateNum = 1;
    /// <summary>
    /// Camera local position captured in Start; BackBtn tweens back to it.
    /// </summary>
    private Vector3 currentPosCam;

    public int currentMap;

    public statusMenu StatusMenu;
    /// <summary>
    /// Starts as "game0"; GoToLevel may replace it with "gameSolna".
    /// </summary>
    private string nameScene;

    /// <summary>
    /// Stored in PlayerPrefs under "playerMap", so it survives restarts; GoToMapSelect resets it to
    /// 0 and GoToLevel passes it on as the spawner index.
    /// </summary>
    public int MapSelect
    {
        get { return PlayerPrefsHelper.GetInt("playerMap"); }
        set { PlayerPrefsHelper.SetInt("playerMap", value); }
    }

    public Button ShopGoldBtn;
    public Button ShopVipBtn;
    public Button ShopTrainsBtn;
    public Button ShopSkinsBtn;

    private void Start()
    {
        // Assigned in Start, not Awake, so other components' Awake methods run before it is set.
        Instance = this;
        // Restores normal speed even if the scene that loaded this menu left time scaled or
        // paused.
        Time.timeScale = 1f;
        StatusMenu = statusMenu.main;
        currentPosCam = CameraTransform.localPosition;
        currentMap = 0;
        LockWindow.SetActive(false);
        // Moves the firstLaunch marker from 1 to 2; ActivePanel writes 1 through
        // UnityEngine.PlayerPrefs when it finds 0.
        if (PlayerPrefsHelper.GetInt("firstLaunch") == 1)
        {
            PlayerPrefsHelper.SetInt("firstLaunch", 2);
        }

        nameScene = "game0";
        EventAgregator.Invoke("SpecialMusicOff");

        // The marker key makes this experience recalculation run only on a Start where the key is
        // missing.
        if (!PlayerPrefsHelper.HasKey("ChangeUtillSkill"))
        {
            UtilSkill.Instance.SetNewExp(Stats.Level, false);
            PlayerPrefsHelper.SetInt("ChangeUtillSkill", 1);
        }

        MyInjectClass.debugChildrenInfo("MenuController", this);
    }

    private void AdvertismentRemove()
    {
    }

    /// <summary>
    /// Tweens from the camera's current local position to posCam[0] whatever i is; ResetToBeginning
    /// restarts the tween from its new from value.
    /// </summary>
    private void ChangeCamPos(int i)
    {
        tweenCam.from = new Vector3(CameraTransform.localPosition.x, CameraTransform.localPosition.y,
            CameraTransform.localPosition.z);
        tweenCam.to = new Vector3(posCam[0].localPosition.x, posCam[0].localPosition.y, posCam[0].localPosition.z);
        tweenCam.ResetToBeginning();
        tweenCam.PlayForward();
    }

    public void ResumeBlur()
    {
        // Only train selection reacts; in the other statuses this and EnableBlur do nothing.
        switch (StatusMenu)
        {
            case statusMenu.selectTrains:
                CanvasSelectTrains.SetActive(true);
                NextButton.SetActive(true);
                break;
        }
    }

    public void EnableBlur()
    {
        switch (StatusMenu)
        {
            case statusMenu.selectTrains:
                CanvasSelectTrains.SetActive(false);
                NextButton.SetActive(false);
                break;
        }
    }

    public void PlayBtn()
    {
        SoundPlayer.Instance.PlayClick();
        Girl.PlayForward();

        if (FirstLaunchManager.Instance.NeedTutor == false)
        {
            // Methods are invoked by name, so renaming them silently breaks these calls.
            // DelaySelect must run before ActivePanel, because ActivePanel shows the train UI only
            // once the status is selectTrains.
            Invoke("DelaySelect", 0.8f);
            Invoke("ActivePanel", 1.7f);

            foreach (GameObject button in StartBtns)
            {
                button.SetActive(false);
            }
        }
        else
        {
            FirstLaunchManager.Instance.StartTutorial();
        }
    }

    private void DelaySelect()
    {
        StatusMenu = statusMenu.selectTrains;
        LockWindow.SetActive(true);
        EventAgregator.Invoke("PlayBtn");
        ChangeCamPos(0);
    }

    private void ActivePanel()
    {
        // Slides the level panel from levelPointFrom to levelPointTo; BackBtn swaps the endpoints
        // to slide it back.
        BackTween.from = levelPointFrom;
        BackTween.to = levelPointTo;

        BackTween.ResetToBeginning();
        BackTween.PlayForward();

        if (StatusMenu == statusMenu.selectTrains)
        {
            InfoBtn.SetActive(true);
            TrainsUI.SetActive(true);
            NextButton.SetActive(true);

            if (UnityEngine.PlayerPrefs.GetInt("firstLaunch") == 0)
            {
                UnityEngine.PlayerPrefs.SetInt("firstLaunch", 1);
                UnityEngine.PlayerPrefs.Save();
            }
        }
    }

    public void OpenInfo()
    {
        NameContainer.SetActive(true);
        Info.SetActive(true);
        AnalyticsGame.SelectViewMenu(2);
    }

    public void OpenShop()
    {
        MyInjectClass.debugChildrenInfo("MenuController", Shop);
        Shop.SetActive(true);
    }

    public void OpenShopPage(int numPage)
    {
        MyInjectClass.debugInfo("MenuController->OpenShopPage(int numPage)->" + numPage);
        MyInjectClass.debugChildrenInfo("MenuController", Shop);

        // Pages 0 to 3 open gold, VIP, trains and skins by invoking that tab button's onClick as
        // if it were tapped; any other number leaves the shop closed.
        switch (numPage)
        {
            case 0:
                Shop.SetActive(true);
                ShopGoldBtn.onClick.Invoke();
                break;
            case 1:
                Shop.SetActive(true);
                ShopVipBtn.onClick.Invoke();
                break;
            case 2:
                Shop.SetActive(true);
                ShopTrainsBtn.onClick.Invoke();
                break;
            case 3:
                Shop.SetActive(true);
                ShopSkinsBtn.onClick.Invoke();
                break;
            default:
                break;
        }
    }

    public void BackBtn()
    {
        // Back works in layers: an open bio container closes and restores the train panel,
        // otherwise an active color controller closes, and only when neither is open does the menu
        // return to main.
        if (BioContainer.activeSelf)
        {
            BioContainer.SetActive(false);
            TrainPanel.SetActive(true);
            return;
        }
        else if (ColorController.isActive)
        {
            ColorController.Deactivate();
            return;
        }

        LogoGame.PlayReverse();
        Girl.ResetToBeginning();

        gpB.Replay();

        foreach (GameObject button in StartBtns)
        {
            button.SetActive(true);
        }

        // The status is checked before it is reset below, so each branch sees the screen being
        // left.
        if (StatusMenu == statusMenu.selectMap)
        {
            MapsContainer.SetActive(false);
            BackTween.from = levelPointTo;
            BackTween.to = levelPointFrom;

            BackTween.ResetToBeginning();
            BackTween.PlayForward();
            CDebug.Log("SelectMap");
        }

        if (StatusMenu == statusMenu.selectTrains)
        {
            CanvasSelectTrains.SetActive(false);
            InfoBtn.SetActive(false);

            FrontCamera.Instance.Reset();

            BackTween.from = levelPointTo;
            BackTween.to = levelPointFrom;

            BackTween.ResetToBeginning();
            BackTween.PlayForward();
            CDebug.Log("SelectTrains");
        }

        // Set only after both status checks, since they rely on the old value.
        StatusMenu = statusMenu.main;

        tweenCam.from = new Vector3(CameraTransform.localPosition.x, CameraTransform.localPosition.y,
            CameraTransform.localPosition.z);
        tweenCam.to = new Vector3(currentPosCam.x, currentPosCam.y, currentPosCam.z);
        tweenCam.ResetToBeginning();
        tweenCam.PlayForward();

        rotationCam.ResetToBeginning();
        NextButton.SetActive(false);
    }

    public void ActiveInfoBtn()
    {
        if (StatusMenu == statusMenu.selectTrains)
        {
            InfoBtn.SetActive(true);
        }
    }

    public void OpenInfoScroll()
    {
        CutSceneScript.SelectTrainCut(0);
        SoundPlayer.Instance.PlayClick();
        AnalyticsGame.SelectViewMenu(2);
    }

    public void GoToMapSelect()
    {
        InfoBtn.SetActive(false);
        NextButton.SetActive(false);
        CanvasSelectTrains.SetActive(false);
        MapsContainer.SetActive(true);
        StatusMenu = statusMenu.selectMap;
        // Also persists map 0 through the PlayerPrefs-backed property.
        MapSelect = 0;
    }

    public void SettingsOn()
    {
        AnalyticsGame.SettingsClick();
    }

    public void SettingsOff()
    {
        TrainChooseGUI.SetActive(true);
        LevelContainer.SetActive(true);
    }

    public void OpenSelectMode()
    {
        SelectWindow.SetActive(true);
    }

    public void AlarmWindowMode()
    {
        AlarmWindow.SetActive(false);
    }

    public void SelectMode()
    {
        Stats.SetModeGame(1);
        AnalyticsGame.SelectMode(1);
        GoToLevel();
    }

    public void GoToLevel()
    {
        NYMusic.Instance.game = true;

        Stats.SetGameTrain(TrainsManagerInterface.Instance.NameTrain);
        // These static fields keep the train and map choice available after the scene load.
        TrainSpawnManager.currentSpawner = MapSelect;
        TrainSpawnManager.currentPrefab = TrainUISpawner.Instance.CurTrain;

        // Only "game0" triggers the VIP check, which switches to "gameSolna" when the "vip" item
        // is bought; once switched, later calls on this instance keep "gameSolna".
        if (nameScene == "game0")
        {
            if (PELLATORStoreManager.Instance.FindItemByID("vip").bought)
            {
                nameScene = "gameSolna";
            }
            else
            {
                nameScene = "game0";
            }
        }
        MyInjectClass.debugInfo("MenuController->GoToLevel()->nameScene:" + nameScene);

        CustomLevelLoader.LoadLevel(nameScene);
    }

    public void PlayClick()
    {
        SoundPlayer.Instance.PlayClick();
    }

    public void Set()
    {
        SoundPlayer.Instance.PlayClick();
    }

    public void ClearCacheAssetBundles()
    {
        // Caching.ClearCache deletes Unity's local cache of downloaded asset bundles.
        Caching.ClearCache();
        SoundPlayer.Instance.PlayClick();
    }

    private void Update()
    {

        // Runs every frame, so buttons that enter the loaded list later are also passed in with
        // the three names.
        MyInjectClass.hideButton(MyInjectButton.getBtnLoadedList(),
            new string[]
            {
                "NoConnectButton",
                "NoInetButton",
                "Mic"
            }
        );


    }
}
