using UnityEngine;
using System.Collections.Generic;
using AnalytiAll;

public class NewsItem : MonoBehaviour {
    //Состояния новости, различные коннтейнеры
    public GameObject Like;
    public GameObject Dislike;
    public string idNews;
    public bool Rated;

    void OnEnable()
    {
        //Вытягиваем данные оценок новости.
        if (PlayerPrefsHelper.HasKey("NewsRate_"+Application.version+"_"+idNews))
        {
           if (PlayerPrefsHelper.GetBool("NewsRate_"+Application.version+"_"+idNews))
           {
            //Пользователь оценил положительно
             Like.SetActive(true);
             Dislike.SetActive(false);
           }else
           {
            //Пользователь оценил отрицательно
            Like.SetActive(false);
            Dislike.SetActive(true);
            Rated=true;
           }
           Rated=true;
        }else
        {
            Like.SetActive(false);
            Dislike.SetActive(false);
            Rated=false;
        }
    }

    //Оценить новость
    public void Rate(bool inputLike)
    {
        //сохраняем информацию в префсы
        PlayerPrefsHelper.SetBool("NewsRate_"+Application.version+"_"+idNews,inputLike);
        //Обновялем Интерзейс
        Like.SetActive(inputLike);
        Dislike.SetActive(!inputLike);
        Rated=true;

        //Ставим в аналитику
        string reaction;
        if (inputLike)
        {
          reaction="like";
        }else
        {
          reaction="dislike";
        }
        RateNews(idNews,reaction);       
    }

    //Ставим в аналитику
   public static void RateNews(string numNews, string reaction)
   {
      Dictionary<string,string> param = new Dictionary<string, string>()
      {
       //Источник указываем в новостях
       {"Source",numNews},
       //Реакция like или dislike
       {"Action",reaction}
       };
       EventManager.LogEvent("News.raiting",param);
   }
}
