/*
 * A scene-wide singleton that holds passenger prefabs, a pool of inactive passengers, the panic
 * sound, and the tuning chances. GetNewPassanger reuses the first pooled passenger or instantiates
 * a random prefab. ReturnPassanger deactivates a passenger and adds it back to the pool. Density
 * comes from the saved "PassDensity" setting scaled by a platform-dependent percentage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class PassangersManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last manager awakened wins.
    /// </summary>
    public static PassangersManager Instance;
    public PassangerController[] passangerPrefabs;
    public List<PassangerController> passangerPull = new List<PassangerController>();
    public AudioSource panikaSound;

    [SerializeField, Range(0, 100)]
    private int spawnChance = 75;
    [SerializeField, Range(0, 100)]
    private int goingTrainChance = 75;
    [SerializeField, Range(0, 100)]
    private int exitTrainChance = 75;

    [SerializeField]
    private float maxPasssangersCount = 50;

    /// <summary>
    /// Multiplies the user sound volume, and is applied both at Start and on every volume change.
    /// </summary>
    private float localVolume = 3f;

    /// <summary>
    /// Percentages of maxPasssangersCount for each density setting, with lower values on Android.
    /// </summary>
    public int low
    {
        get { return (Application.platform == RuntimePlatform.Android)? 15: 25; }
    }
    
    public int mid {
        get { return (Application.platform == RuntimePlatform.Android)? 25: 40; }
    }
    
    public int high {
        get { return (Application.platform == RuntimePlatform.Android)? 30: 65; }
    }

    private void Awake()
    {
        Instance = this;
        
    }

    // Start is called before the first frame update
    void Start()
    {
        panikaSound.volume = UserSettings.SoundVolume * localVolume;
    }

    private void OnEnable()
    {
        UserSettings.SoundVolumeChanged += ChangeVolume;
    }

    private void OnDisable()
    {
        UserSettings.SoundVolumeChanged -= ChangeVolume;
    }

    private void ExitTrainChanceAll()
    {
        exitTrainChance = 100;
    }

    private void SpawnPassanger()
    {
        PassangerController ps = Instantiate(passangerPrefabs[UnityEngine.Random.Range(0, passangerPrefabs.Length)]);
        ps.gameObject.SetActive(false);
        passangerPull.Add(ps);
    }

    public PassangerController GetNewPassanger()
    {
        PassangerController ps;
        if (passangerPull.Count > 0)
        {
            // Takes index 0 and removes it before activating, so the same object is never handed
            // out twice.
            ps = passangerPull[0];
            passangerPull.Remove(ps);
            ps.gameObject.SetActive(true);
        }
        else
        {
            ps = Instantiate(passangerPrefabs[UnityEngine.Random.Range(0, passangerPrefabs.Length)]);
        }
        return ps;
    }

    public PassangerController GetNewPassanger(Vector3 position, Quaternion rotation)
    {
        PassangerController ps;
        if (passangerPull.Count > 0)
        {
            ps = passangerPull[0];
            // Position and rotation are set before SetActive so OnEnable and the agent start at
            // the new spot.
            ps.transform.position = position;
            ps.transform.rotation = rotation;
            passangerPull.Remove(ps);
            ps.gameObject.SetActive(true);
        }
        else
        {
            ps = Instantiate(passangerPrefabs[UnityEngine.Random.Range(0, passangerPrefabs.Length)], position, rotation);
        }
        return ps;
    }

    public void ReturnPassanger(PassangerController passanger)
    {
        if (passanger)
        {
            passanger.gameObject.SetActive(false);
            passangerPull.Add(passanger);
        }
    }

    public int GetPassangerDencity()
    {
        // With maxPasssangersCount 50 and density 0 off Android, the maximum is (int)(0.5 * 25) =
        // 12. With spawnChance 75 the float range is 9..12, and the cast truncates the result to 9
        // to 12.
        return (int)UnityEngine.Random.Range(MaxPasssangersCount() * ((float)spawnChance / 100), MaxPasssangersCount());
    }

    public int GetGoingTrainChance()
    {
        return goingTrainChance;
    }

    public int GetExitTrainChance()
    {
        return exitTrainChance;
    }

    private int MaxPasssangersCount()
    {
        // Unknown stored values fall back to the mid percentage.
        switch (PlayerPrefsHelper.GetInt("PassDensity", 0))
        {
            case 0:
                return (int)((maxPasssangersCount / 100) * low);
            case 1:
                return (int)((maxPasssangersCount / 100) * mid);
            case 2:
                return (int)((maxPasssangersCount / 100) * high);
            default:
                return (int)((maxPasssangersCount / 100) * mid);
        }
    }

    private void ChangeVolume()
    {
        panikaSound.volume = UserSettings.SoundVolume * localVolume;
    }
}
