using UnityEngine;

//игровой интерфейс уровня: показывается после стартового тумблера (или пропуска кат сцены), прячется на паузе
public class EndGameNextButton : MonoBehaviour
{
	public static EndGameNextButton Instance;

	[Header("Игровой интерфейс:")]
	public GameObject GameCanvas;

	[Header("Кнопка пропуска стартовой кат сцены:")]
	public GameObject SkipBtn;

	[Header("Звук работающего двигателя:")]
	public AudioSource audioEngine;

	//идёт стартовая кат сцена: интерфейс ещё не показан
	[HideInInspector]
	public bool tutor = true;

	private void Awake()
	{
		Instance = this;
	}

	//тумблер включён до конца: поезд может ехать
	public void StartGame()
	{
		if (Train.player)
		{
			Train.player.canMove = true;
		}
	}

	public void StartAudioEngine()
	{
		if (audioEngine && !audioEngine.isPlaying)
		{
			audioEngine.volume = UserSettings.SoundVolume;
			audioEngine.Play();
		}
	}

	//кнопка гудка в кабине: звук гудка и событие для задания на гудки
	public void Horn()
	{
		SoundPlayer.Instance.Play("horn");
		EventAgregator.Invoke("Horn");
	}

	public void OffSkip()
	{
		SkipBtn.SetActive(false);
	}

	//кат сцену пропустили: запускаем поезд без тумблера
	public void MaySkip()
	{
		tutor = false;
		OffSkip();
		StartAudioEngine();
		Tumbler.Instance.Reset();
	}

	public void OnPause()
	{
		GameCanvas.SetActive(false);
		if (audioEngine)
		{
			audioEngine.Pause();
		}
	}

	public void OnResume()
	{
		if (!tutor)
		{
			GameCanvas.SetActive(true);
		}
		if (audioEngine)
		{
			audioEngine.UnPause();
		}
	}
}
