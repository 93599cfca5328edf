/*
 * Runs a start, garage and map screen flow in which one screen is active at a time. Update, Buy
 * and Play branch on whichever screen is active. Choosing a train or map shows its preview object,
 * remembers the index and tells the DepoController. Update polls Return and Escape for navigation
 * and refreshes the play and buy objects every frame, so a purchase shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
 

 
public class NewMainMenu : MonoBehaviour {


    public GameObject startScreen;
    public GameObject garageScreen;
    public GameObject mapScreen;

    public GameObject[] trains;
    public GameObject[] maps;

    public DepoController depo;

	public GameObject play;
	public GameObject buy;
	public Text buyText;

	public int currentTrain;
	public int currentLevel;

    /// <summary>
    /// Start sets this from the build parameters: true only for the mac platform with free payment.
    /// OnStartGame then skips the garage and the map.
    /// </summary>
    public bool freeVersion;
	void Start()
	{
        // depo has to be found before EnableTrain and EnableMap, which call ChooseTrain and
        // ChooseLevel on it.
        depo =FindObjectOfType<DepoController>();
        EnableScreen(startScreen);
		EnableTrain(0);
        EnableMap(0);

        freeVersion = (AMConfigsParser.AMBuildParamsInside.platform == "mac" && AMConfigsParser.AMBuildParamsInside.payment == "free");
    }

    /// <summary>
    /// All three screens go off and then the given one comes on; passing any other object leaves
    /// all three hidden.
    /// </summary>
    public void EnableScreen(GameObject screen)
    {
        startScreen.SetActive(false);
        garageScreen.SetActive(false);
        mapScreen.SetActive(false);

        screen.SetActive(true);
    }

    public void EnableTrain(int trainIndex)
    {
        currentTrain = trainIndex;
        for(int i = 0; i < trains.Length; i++)
        {
            trains[i].SetActive(i == trainIndex);
        }

        depo.ChooseTrain(trainIndex);
    }
	 public void EnableMap(int mapIndex)
    {
		currentLevel = mapIndex;
        for(int i = 0; i < maps.Length; i++)
        {
            maps[i].SetActive(i == mapIndex);
        }

		depo.ChooseLevel(mapIndex);
	}

	// Update is called once per frame
	void Update()
	{
		// Return only advances from the start screen. Escape goes back one screen, and from the
		// start screen it quits the application.
		if (Input.GetKeyDown(KeyCode.Return) && startScreen.activeSelf)
        {
            EnableScreen(garageScreen);
        }
		

		if (Input.GetKeyDown(KeyCode.Escape))
		{
            if(startScreen.activeSelf)
            {
			    Application.Quit();
            }
            else if(garageScreen.activeSelf)
            {
                 EnableScreen(startScreen);
            }
            else if(mapScreen.activeSelf)
            {
                 EnableScreen(garageScreen);
            }
		}

        UpdatePlayBuy();
	}

    /// <summary>
    /// The checks are separate ifs, but EnableScreen keeps only one screen active, so one branch
    /// applies. Example: the garage with train 2 unavailable shows buy with trainPrices[2].
    /// </summary>
    private void UpdatePlayBuy()
    {
        if(startScreen.activeSelf)
        {
            play.SetActive(false);
            buy.SetActive(false);
        }
        if(garageScreen.activeSelf)
        {
            if(Stats.IsTrainAvailable(currentTrain))
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                buyText.text = depo.trainPrices[currentTrain].ToString();
                buy.SetActive(true);
                play.SetActive(false);
            }
        }
        if(mapScreen.activeSelf)
        {
            if(Stats.IsLevelAvailable(currentLevel))
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                buyText.text = depo.levelPrices[currentLevel].ToString();
                buy.SetActive(true);
                play.SetActive(false);
            }
        }
    }

    public void Buy()
    {
        if(garageScreen.activeSelf)
        {
            depo.BuyTrain(currentTrain);
        }
        else if(mapScreen.activeSelf)
        {
            depo.BuyLevel(currentLevel);
        }
    }

    public void Play()
    {
        if(garageScreen.activeSelf)
        {
            depo.ChooseTrain(currentTrain);
            EnableScreen(mapScreen);
        }
        else if (mapScreen.activeSelf)
        {
            depo.ChooseLevel(currentLevel);
            CustomLevelLoader.LoadLevel("game");
        }
    }

    public void OnStartGame()
    {
        SoundPlayer.Instance.PlayClick();
        if (freeVersion)
        {
            // The free build skips the selection screens, sets the spawner to -1 and loads the
            // game scene.
            TrainSpawnManager.currentSpawner = -1;
            CustomLevelLoader.LoadLevel("game");
        }
        else
        {
            EnableScreen(garageScreen);
        }
     
    }
}
