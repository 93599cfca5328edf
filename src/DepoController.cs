/*
 * Builds the depot preview, in which a train or level is picked by index, shown, and bought with
 * experience points kept in Stats. Choosing always updates the preview, but it only sets the
 * TrainSpawnManager selection once Stats reports the item as available. The train preview is
 * either a texture swap or a live prefab instance whose driving, camera and light parts are turned
 * off.
 */
using UnityEngine;
using System.Collections.Generic;

public class DepoController : MonoBehaviour {
    public bool textureMode;
    public bool spawnVagons;
    public int currentLevelNum;
    public int currentTrainNum;
    public int currentPassangersCapacity;
    public int[] trainPrices;
    public int[] levelPrices;

    public List<Train> trainPrefabs;
    public List<Train> vagonPrefabs;

    public Texture2D[] levelTextures;
    public UITexture levelImageHolder;
    public Texture2D[] trainTextures;
    public UITexture trainTextureHolder;

    public Train currentTrain;
    public Train currentVagon;

    /// <summary>
    /// A locked train can still be previewed; it becomes the spawn prefab only after it is
    /// unlocked.
    /// </summary>
    public void ChooseTrain(int i) {
        currentTrainNum = i;
        SpawnTrain(i);
        if (Stats.IsTrainAvailable(i)) {
            TrainSpawnManager.currentPrefab = i;
        }
    }

    public void ChooseLevel(int i) {
        currentLevelNum = i;
        ShowLevelImage(i);
        if(Stats.IsLevelAvailable(i)) {
            TrainSpawnManager.currentSpawner = i;
        }
    }

    /// <summary>
    /// The price is looked up by currentTrainNum, not by i, so the check uses the price of the
    /// train on display.
    /// </summary>
    public void BuyTrain(int i) {
        Debug.Log(string.Format("Buying train: money={0}; price={1}; diff={2}", Stats.Exp, trainPrices[currentTrainNum], Stats.Exp - trainPrices[currentTrainNum]));
        if (Stats.Exp - trainPrices[currentTrainNum] >= 0) {
            Stats.Exp -= trainPrices[currentTrainNum];
            Stats.MakeTrainAvailable(i);
            ChooseTrain(i);
        }
    }

    public void BuyLevel(int i) {
        if (Stats.Exp - levelPrices[currentLevelNum] >= 0) {
            Stats.Exp -= levelPrices[currentLevelNum];
            Stats.MakeLevelAvailable(i);
            ChooseLevel(i);
        }
    }

    /// <summary>
    /// Each call removes the previous train and wagon instances before it creates new ones, so only
    /// one pair ever exists.
    /// </summary>
    private void SpawnTrain(int i) {
        if (textureMode) {
            trainTextureHolder.mainTexture = trainTextures[i];
        }
        else {
            // DestroyImmediate removes the old instance at once, so it never sits beside the new
            // one for the rest of the frame.
            if (currentTrain)
                DestroyImmediate(currentTrain.gameObject);
            if (currentVagon)
                DestroyImmediate(currentVagon.gameObject);
            // The 0.38 raise on y is taken from this transform's position.
            currentTrain = Instantiate(trainPrefabs[i], new Vector3(transform.position.x, transform.position.y + .38f, transform.position.z), transform.rotation);
            // Turning off movement, input and engine makes the instance a static showcase that
            // cannot be driven.
            currentTrain.enabled = false;
            currentTrain.GetComponent<RouteFollower>().enabled = false;
            currentTrain.GetComponentInChildren<TrainUserControls>().enabled = false;
            currentTrain.GetComponentInChildren<TrainEngine>().enabled = false;
            
            currentTrain.GetComponentInChildren<Camera>().gameObject.SetActive(false);
            currentTrain.GetComponentInChildren<TrainLights>().gameObject.SetActive(false);
            if(spawnVagons) {
                // The wagon is placed at the train's vagonLink, so it needs currentTrain to exist
                // first.
                currentVagon = Instantiate(vagonPrefabs[i], currentTrain.vagonLink.position, currentTrain.vagonLink.rotation);
                currentVagon.enabled = false;
                currentVagon.GetComponent<RouteFollower>().enabled = false;
                currentVagon.GetComponentInChildren<TrainEngine>().enabled = false;
            }
        }
    }

    private void ShowLevelImage(int i) {
        levelImageHolder.mainTexture = levelTextures[i];
    }
}
