using UnityEngine;

//табло на станции: время, прошедшее с отправления последнего поезда
public class TimerItem : MonoBehaviour
{
	public TextMesh text;

	float startTime;

	void Start()
	{
		if (text == null)
			text = GetComponent<TextMesh>();
		ResetTimer();
	}

	public void ResetTimer()
	{
		startTime = Time.time;
	}

	void Update()
	{
		int seconds = (int)(Time.time - startTime);
		text.text = string.Format("{0:00}:{1:00}", seconds / 60 % 100, seconds % 60);
	}
}
