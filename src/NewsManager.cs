using UnityEngine;

public class NewsManager : MonoBehaviour {

    //Лист всех новостей
    public NewsItem[] Items;

    //На маин контейнере перечёркнутый градус
    public GameObject Notification;

    //Непрочитанные
    public bool Unrated;

	void Start () {
        UpdateInfo();
	}
    
    //Обновляем информацию непрочитанных
    public void UpdateInfo()
    {
        Unrated=false;
        foreach (NewsItem T in Items)
        {
            if (!T.Rated)
            {
              Unrated=true;
            }
        }
        Notification.SetActive(Unrated);
    }

    
}
