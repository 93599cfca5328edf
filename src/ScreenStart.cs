using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScreenStart : MonoBehaviour {

	// Время исчезновения
	public float duration;

    Image img;
    Color32 clearC;

	void OnEnable()
	{
        img = GetComponent<Image>();
        clearC = Color.clear;
		
        if (GetComponent<Image>())
		{
			StartCoroutine("LerpImage");
		}
 	}

	// Закраска от текущего цвета к прозрачному на каждый кадр
	IEnumerator LerpImage()
	{
		float _start = Time.time + duration;   // Установить конец через (+) секунд 

		float _ambientI = RenderSettings.ambientIntensity;
		float _fogD     = RenderSettings.fogDensity;
		while(Time.time < _start)
		{
            float _t = (_start - Time.time) / duration;		// Находим коэф. движения, в зависимость от времени для линейной интерполяции
		    _t = 1-_t;
            img.color = Color32.Lerp(img.color, clearC, _t);
		    yield return null;
		}
    }
 }
