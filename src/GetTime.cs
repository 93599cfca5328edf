using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;

// Время из сети (UTC) для ежедневного бонуса, рулетки и аренды поездов. new DateTime() - время неизвестно.
public class GetTime : MonoBehaviour
{
    public static GetTime Instance;

    //Сервер времени (отвечает строкой вида 2019-01-31T12:00:00Z)
    public static string Url = "http://127.0.0.1:8765/";

    DateTime online;
    float onlineAt;

    public DateTime DateTimeNow
    {
        get { return online == new DateTime() ? online : online.AddSeconds(Time.realtimeSinceStartup - onlineAt); }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        GetRealTime(null, null);
    }

    public DateTime GetUTCOnline()
    {
        return DateTimeNow;
    }

    public void GetRealTime(Action<DateTime> ok, Action fail)
    {
        StartCoroutine(Request(ok, fail));
    }

    IEnumerator Request(Action<DateTime> ok, Action fail)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(Url))
        {
            www.timeout = 10;
            yield return www.SendWebRequest();
            DateTime time;
            if (www.isNetworkError || www.isHttpError || !DateTime.TryParse(www.downloadHandler.text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out time))
            {
                Debug.Log("Время из сети не получено: " + www.error);
                if (fail != null)
                    fail();
                yield break;
            }
            online = time;
            onlineAt = Time.realtimeSinceStartup;
            if (ok != null)
                ok(time);
        }
    }
}
