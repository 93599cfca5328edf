/*
 * Records the line chosen for a game. SelectGame stores the scene name and current train in Stats,
 * then hands the line data and scene name to MapController when one exists.
 */
using UnityEngine;

public class SimpleLineSelector : MonoBehaviour {
    [SerializeField]
    private string nameScene;
    [SerializeField]
    private LineInfoMenu DataLine;

    public void SelectGame()
    {
		Stats.LevelAsset = nameScene;
		Stats.SetGameTrain (TrainsManagerInterface.Instance.NameTrain);
        if (MapController.Instance)
        {
            MapController.Instance.CurrentLine = DataLine;
            MapController.Instance.SetInAppLineStations();
            MapController.Instance.nameScene = nameScene;
        }


	}


 }
