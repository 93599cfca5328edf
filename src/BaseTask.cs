/*
 * Base for daily missions that keep their state in PlayerPrefs through PlayerPrefsHelper, under
 * keys built from id. "Mission"+id marks the mission as picked for the day, and the "Done" and
 * "Koef" suffixes hold completion and the target number, so id 4 uses Mission4, Mission4Done and
 * Mission4Koef. Awake saves the unlocalized Description as KeyLoc, Localize turns it into text
 * with Koef filled in, and ResetMission wipes the keys and restores the key text. Subclasses
 * override the subscribe methods to hook game events and award Gold when done.
 */
using UnityEngine;

public abstract class BaseTask : MonoBehaviour {

    [Header("Описание задания:")]
    public string Description;
    public string KeyLoc;

    [Header("Если в описании указано число, пишем его сюда:")]
    public int Koef;

    [Header("Сколько золота дает выполнение задания:")]
    public int Gold;

    [Header("Номер задания в базе:")]
    public int id;

    [Header("Диапазон рандома чисел для задания:")]
    public int from;
    public int to;

    [Header("Заинитился ли элемент")]
    public bool Inited;


    /// <summary>
    /// Read and written straight through PlayerPrefsHelper, so it survives restarts and is shared
    /// by every instance with the same id.
    /// </summary>
    public bool Done
    {
        get
        {
            return PlayerPrefsHelper.GetBool(("Mission" + id + "Done"));
        }
        set
        {
            PlayerPrefsHelper.SetBool(("Mission" + id + "Done"), value);
        }
    }

    /// <summary>
    /// Inited guards against a second pass, since after the first one Description holds translated
    /// text instead of a localization key.
    /// </summary>
    public virtual void Localize()
    {
        if (!Inited)
        {
            if (Koef != 0)
            {
                Description = string.Format(Localizator.GetString(Description), Koef);
                Inited = true;
            }
            else
            {
                Description = string.Format(Localizator.GetString(Description), Koef);
                Inited = true;
            }
        }
    }

    void Awake()
    {       
        // Keeps the localization key before Localize overwrites Description, so ResetMission can
        // put it back.
        KeyLoc = Description;
    }

    public virtual void StartLoc()
    {
        Localize();
    }

    public virtual void ResetMission(int id)
    {
        Done = false;
        Inited = false;
        PlayerPrefsHelper.DeleteKey(("Mission" + id + "Done"));
        PlayerPrefsHelper.DeleteKey(("Mission" + id + "Koef"));
        PlayerPrefsHelper.DeleteKey(("Mission" + id));
        Description = KeyLoc;
    }

    public virtual void SetMissionParams()
    {
        // Integer Random.Range excludes the upper bound, so from 3 and to 6 give 3, 4 or 5.
        Koef = Random.Range(from, to);

        if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot")
        {
            Koef = 1;
        }

        PlayerPrefsHelper.SetInt(("Mission" + id + "Koef"), Koef); 
    }

    public virtual int GetMissionParams(int id)
    {
        return PlayerPrefsHelper.GetInt(("Mission" + id + "Koef"));
    }

    public virtual bool HasMission(int id)
    {
        if (PlayerPrefsHelper.HasKey("Mission" + id))
        {
            return true;
        }
        return false;
    }

    public virtual void SetMission(int id)
    {
        PlayerPrefsHelper.SetInt("Mission" + id, id);     
    }


    //Подписка на миссию через евент (добавить евент-листенер)
    public virtual void SubscribeMission()
    {
      
    }

    public virtual void DisubscribeMission()
    {
    }




    //Reset func
    public virtual void ResetNumber()
    {

    }
}
