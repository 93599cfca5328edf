/*
 * A settings window for three options: the traffic schedule and the time-intervals flag, both kept
 * in Stats, and the passenger density, kept under the PassDensity preference. On enable, each
 * saved value becomes localized labels or tween positions. The Change methods step a value with
 * wraparound, save it, then update the same labels, replaying any tweener on the label texts.
 * OpenSingle and OpenPass switch between two pages by tweening a selector and crossfading page
 * canvases.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ParamsGameWindow : MonoBehaviour {
    //Переключение расписов
    public Text[] TrafficStatus;
    public GameObject WarningContent;
    public GameObject InfoTraffic;

    public List<string> TypesSpawnPass = new List<string>();

    // Ключи локализации переключения расписаний
    public List<string> TypesTraffic = new List<string>();
    public Text SpawnSystemPass;
    public GameObject WarningSpawnSys;

    //Переключение интервалов
    public UITweener[] TimeIntervals;
    public GameObject InfoIntervals;

    //Переключение потока пассажиров
    public List<string> PassDensityKeys = new List<string>();
    public Text[] PassStatus;

    public TweenTransform PageSelector;
    public TweenAlphaCanvas[] pages;

	// Режим игры, раскласс пасс или не только
	public bool SingleMode=true;


    void OnEnable()
    {
        LoadTraffic();
        LoadIntervals();
        LoadPass();
    }

    //Переключть расписание при нажатии на оппределённую кнопку
    public void ChangeTraffic(bool Next)
    {
        // Replays the tweener on each label that has one, as feedback; labels without a tweener
        // just get their new text below.
        foreach(Text T in TrafficStatus)
        {
            //Пассы переключатель
            if (T.GetComponent<UITweener>())
            {
    			T.GetComponent<UITweener>().ResetToBeginning();
                T.GetComponent<UITweener>().PlayForward();
            }
		}
        // Steps the saved schedule index with wraparound over TypesTraffic. With 4 keys, Next from
        // 3 gives 0 and Previous from 0 gives 3.
        int id=Stats.GetTraffic();
        //Вперед
        if (Next)
        {
            id++;
            if (id>TypesTraffic.Count-1)
            {
                id=0;
            }
        }else
        {
            id--;
            if (id<0)
            {
                id=TypesTraffic.Count-1;
            }
        }


		//Запоминаем и ставим описание
        Stats.SetTraffic(id);
        foreach(Text T in TrafficStatus)
        {
            T.text=Localizator.GetString(TypesTraffic[id]);
        }

		//Показуем доп. инфо если нужно
        if (id>0)
        {
            // Any schedule except index 0 shows the warning and hides the traffic info; index 0
            // hides the warning and leaves InfoTraffic as it was.
            WarningContent.SetActive(true);
			InfoTraffic.SetActive(false);
        }else
        {
            WarningContent.SetActive(false);
        }
    }

    //Переключить интервалы
    public void ChangeIntervals()
    {
        //Если выключены то включаем
        if (!Stats.GetIntervals())
        {
            // Turning on plays every interval tweener forward, and turning off plays them in
            // reverse. The flag is saved inside the loop, so an empty TimeIntervals array leaves
            // it unchanged.
            foreach(UITweener T in TimeIntervals)
            {
                T.PlayForward();
                Stats.SetInterfals(true);
            }
            
        }else
        {
            foreach(UITweener T in TimeIntervals)
            {
                T.PlayReverse();
                Stats.SetInterfals(false);
            }
        }
    }

    //Переключить поток пассажиров
    public void ChangePass(bool Next)
    {
        foreach(Text T in PassStatus)
        {
            if (T.GetComponent<UITweener>())
            {
    			T.GetComponent<UITweener>().ResetToBeginning();
                T.GetComponent<UITweener>().PlayForward();
            }
        }
        // Density defaults to 1 when nothing is saved. The first Next gives 2, and with three keys
        // the one after that wraps to 0.
        int id=PlayerPrefsHelper.GetInt("PassDensity",1);
        //Вперед
        if (Next)
        {
            id++;
            if (id>PassDensityKeys.Count-1)
            {
                id=0;
            }
        }else
        {
            id--;
            if (id<0)
            {
                id=PassDensityKeys.Count-1;
            }
        }

        PlayerPrefsHelper.SetInt("PassDensity",id);
        // Only the first two PassStatus texts are written, so that array needs at least two
        // entries. Ids outside 0 to 2 show the label for key 0.
        switch(id)
        {
            case 0:
            {
                PassStatus[0].text=Localizator.GetString(PassDensityKeys[0]);
                PassStatus[1].text=Localizator.GetString(PassDensityKeys[0]);
                break;
            }
            case 1:
            {
                PassStatus[0].text=Localizator.GetString(PassDensityKeys[1]);
                PassStatus[1 ].text=Localizator.GetString(PassDensityKeys[1]);
                break;
            }
            case 2:
            {
                PassStatus[0].text=Localizator.GetString(PassDensityKeys[2]);
                PassStatus[1].text=Localizator.GetString(PassDensityKeys[2]);
                break;
            }
            default:
            {
                PassStatus[0].text=Localizator.GetString(PassDensityKeys[0]);
                PassStatus[1].text=Localizator.GetString(PassDensityKeys[0]);
                break;
            }
        }
    }



    //Загружаем интервалы, изначально они тоже закрыты, в зависимости от стастов. Да, пришлось инвертировать, да, по тупому.
    void LoadIntervals()
    {
        // Restores the tween position that matches the saved flag without toggling it: reverse
        // when off, forward when on.
        if (!Stats.GetIntervals())
        {
            foreach(UITweener T in TimeIntervals)
            {
                T.PlayReverse();
            }
        }else
        {
            foreach(UITweener T in TimeIntervals)
            {
                T.PlayForward();
            }            
        }
    }
    void LoadTraffic()
    {
		//Загружаем интервалы
		switch(Stats.GetTraffic())
		{
			// Only saved ids 0 to 3 get their own key, and any other id shows key 0. Unlike
			// ChangeTraffic, only the first two TrafficStatus texts are set here.
			case 0:
			{
				TrafficStatus[0].text=string.Empty+Localizator.GetString(TypesTraffic[0]);
				TrafficStatus[1].text=string.Empty+Localizator.GetString(TypesTraffic[0]);
				break;
			}
			case 1:
			{
				TrafficStatus[0].text=string.Empty+Localizator.GetString(TypesTraffic[1]);
				TrafficStatus[1].text=string.Empty+Localizator.GetString(TypesTraffic[1]);
				break;
			}
			case 2:
			{
				TrafficStatus[0].text=string.Empty+Localizator.GetString(TypesTraffic[2]);
				TrafficStatus[1].text=string.Empty+Localizator.GetString(TypesTraffic[2]);                
				break;
			}
			case 3:
			{
				TrafficStatus[0].text=string.Empty+Localizator.GetString(TypesTraffic[3]);
				TrafficStatus[1].text=string.Empty+Localizator.GetString(TypesTraffic[3]);                
				break;
			}
			default:
			{
				TrafficStatus[0].text=string.Empty+Localizator.GetString(TypesTraffic[0]);
				TrafficStatus[1].text=string.Empty+Localizator.GetString(TypesTraffic[0]);                
				break;
			}
		}			
    }
    void LoadPass()
    {
        // Uses the same default of 1 as ChangePass, so a density that was never saved shows key 1.
        switch(PlayerPrefsHelper.GetInt("PassDensity",1))
        {
            case 0:
            {
                PassStatus[0].text=Localizator.GetString(PassDensityKeys[0]);
                PassStatus[1].text=Localizator.GetString(PassDensityKeys[0]);
                break;
            }
            case 1:
            {
				PassStatus[0].text=Localizator.GetString(PassDensityKeys[1]);
				PassStatus[1].text=Localizator.GetString(PassDensityKeys[1]);
				break;
            }
            case 2:
            {
				PassStatus[0].text=Localizator.GetString(PassDensityKeys[2]);
				PassStatus[1].text=Localizator.GetString(PassDensityKeys[2]);
				break;
            }
            default:
            {
				PassStatus[0].text=Localizator.GetString(PassDensityKeys[0]);
				PassStatus[1].text=Localizator.GetString(PassDensityKeys[0]);
				break;
            }
        }
    }

    // Метод для кнопки переключения на статью режима коопа)
    public void OpenSingle()
    {
        // Plays the selector back and crossfades, reversing page 0 and playing page 1 forward;
        // OpenPass does the opposite.
        PageSelector.PlayReverse();
		pages[0].PlayReverse();
		pages[1].PlayForward();
        
    }
    // Метод для кнопки переключения на статью режима пассов)
    public void OpenPass()
    {
        PageSelector.PlayForward();
		pages[1].PlayReverse();
		pages[0].PlayForward();
        
    }



}
