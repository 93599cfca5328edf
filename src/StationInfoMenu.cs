/*
 * Holds one station's description. SetInfo passes it to the station interface, with the name,
 * building type and biography translated through Localizator and the other fields unchanged, then
 * plays a click sound.
 */
using UnityEngine;

public class StationInfoMenu : MonoBehaviour
{
    public string NameStation;
    public string DateBirthday;
    public string TypeBuild;
    public string LenghtDeep;
    public string NumPlatforms;

    public string BioStation;

    public StationInterface MainInterface;

    public Sprite[] PhotosStation;
  
    public void SetInfo()
    {
        string ActualName = Localizator.GetString(NameStation);
        string ActualBuild = Localizator.GetString(TypeBuild);
        string ActualBio = Localizator.GetString(BioStation);


        MainInterface.SetInfo(ActualName, DateBirthday, ActualBuild, LenghtDeep, NumPlatforms, ActualBio);

        SoundPlayer.Instance.PlayClick();
	}
}
