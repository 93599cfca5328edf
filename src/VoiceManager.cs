using UnityEngine;

//кнопка голосового объявления: доступна, пока поезд стоит на станции
public class VoiceManager : MonoBehaviour
{
	public static VoiceManager Instance;

	public GameObject VoiceButton;

	public bool isStation;

	void Awake()
	{
		Instance = this;
		VoiceButtonStatus();
	}

	public void VoiceButtonStatus()
	{
		VoiceButton.SetActive(isStation);
	}

	//машинист объявляет станцию: одно объявление за остановку
	public void OnVoiceButton_Click()
	{
		if (!isStation)
			return;
		if (Train.player.InformatorTrain != null)
			Train.player.InformatorTrain.PlaySound();
		EventAgregator.Invoke("MicMission");
		isStation = false;
		VoiceButtonStatus();
	}
}
