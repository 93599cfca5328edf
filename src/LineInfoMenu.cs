/*
 * Inspector data for one line in the menu: its name key, length, traffic, station count, names,
 * photos and per-station info, plus whether the route is open and its target level.
 */
using UnityEngine;

public class LineInfoMenu : MonoBehaviour {
    public Sprite[] PhotosStation;
    public string NameLineKey;
    public int LenghtLine;
    public int PassangersTraffic;
    public bool VipStations;
    public int NumStations;
    public StationInfoMenu[] Stations;
    public string[] NameStations;
    public bool AccessRoute;
    public int TargetLevel;
}
