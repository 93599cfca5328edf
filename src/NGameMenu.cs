using UnityEngine;

//игровое меню: состояние игры и кнопки паузы / продолжения
public class NGameMenu : MonoBehaviour
{
	public enum NGameMenuState
	{
		Game = 0,
		Pause,
		PreGame,
		Win,
		Loss
	}

	public static NGameMenu Instance;

	public NGameMenuState State;

	private void Awake()
	{
		Instance = this;
		State = NGameMenuState.Game;
	}

	public void OnPauseButton_Click()
	{
		State = NGameMenuState.Pause;
		Time.timeScale = 0f;
	}

	public void OnPlayBackButton_Click()
	{
		State = NGameMenuState.Game;
		Time.timeScale = 1f;
	}
}
