/*
 * Keeps the ordered station list. It derives the stations ahead of or behind a given station, the
 * stations still ahead of the player, and a small spawn window around the passenger's station.
 */
using UnityEngine;
using System.Collections.Generic;

public class StationsManager : MonoBehaviour 
{
	public static StationsManager Instance;
	public List<Station> stations = new List<Station>();
	public Station playerLastStation;
	List<Station> temp;

	void Awake()
	{
		Instance = this;
	}

	public List<Station> GetNextStations(Station curentStation)
	{
		int stationIndex = stations.FindIndex((station) => station == curentStation);
		// Example: with 5 stations and index 1, GetRange(2, 3) returns indices 2 to 4. An unknown
		// station gives -1 and so the whole list.
		return stations.GetRange(stationIndex + 1, stations.Count - 1 - stationIndex);
	}

	public List<Station> GetPreviosStations(Station curentStation)
	{
		var tempStations = new List<Station>();
		tempStations.AddRange(stations);
		tempStations.Reverse();
		int stationIndex = tempStations.FindIndex((station) => station == curentStation);
		// Works on a reversed copy, so the stations behind come out nearest first. The index here
		// is taken in the reversed order.
		return tempStations.GetRange(stationIndex + 1, stations.Count - 1 - stationIndex);
	}

	public List<Station> GetPlayerForwardStations()
	{
		if(!playerLastStation){
			// Returns the live list itself, not a copy.
			return stations;
		}

		if( Train.player.routeFollower.forward ) return GetNextStations(playerLastStation);
		else return GetPreviosStations(playerLastStation);
	}

	public List<Station> GetCharacterModeSpawnStations()
	{
		var playerStationIndex = stations.FindIndex((station) => station.playerPassanger != null);
		if (playerStationIndex != -1) {
			// The window is the station and its neighbours. Example: index 2 of 5 gives 1 to 3,
			// index 0 gives 0 and 1, and the last index gives the last two.
			if (playerStationIndex > 0 && playerStationIndex < stations.Count - 1) {
				return stations.GetRange (playerStationIndex - 1, 3);
			} else if (playerStationIndex == 0) {
				return stations.GetRange (playerStationIndex, 2);
			} else {
				return stations.GetRange (playerStationIndex - 1, 2);
			}
		}

		// Null when no station has a playerPassanger.
		return null;
	}
}
