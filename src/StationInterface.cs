/*
 * Copies one station's name, opening date, build type, depth, platform count and description into
 * the linked Text fields in a single call.
 */
using UnityEngine;
using UnityEngine.UI;


public class StationInterface : MonoBehaviour
{
    public Image[] PhotosStation;
    public Text BioStation;
    public Text NameStation;
    public Text DateOpened;
    public Text DeepBuild;
    public Text Platforms;
    public Text TypeBuild;
    /// <summary>
    /// Parameter order differs from field order: DeepType goes to DeepBuild and BuildInput to
    /// TypeBuild.
    /// </summary>
    public void SetInfo(string NameInput, string DateInput, string BuildInput, string DeepType, string PlatformInput, string Bio)
    {
        NameStation.text = NameInput;
        DateOpened.text = DateInput;
        DeepBuild.text = DeepType;
        TypeBuild.text = BuildInput;
        Platforms.text = PlatformInput;
        BioStation.text = Bio;
    }
}
