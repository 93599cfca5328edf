using UnityEngine;
using UnityEngine.UI;

//конец поездки: окно выбора (закончить или ехать дальше), выход в депо, окно перебора штрафов
//и экран итогов с заработком, звёздами и списком нарушений
public class UICoinCounter : MonoBehaviour
{
	public static UICoinCounter Instance;

	[Header("Окно выбора окончания поездки:")]
	public GameObject EndChooseWindow;

	[Header("Кнопка выхода в депо:")]
	public GameObject ExitDepoButton;

	[Header("Окно перебора штрафов и видео за их снятие:")]
	public GameObject RewardContainer;
	public RewardGameplay rewardTickets;

	[Header("Экраны итогов:")]
	public GameObject WinWindow;
	public GameObject LossWindow;
	public Text Silver;
	public Text Exp;
	public Text Mood;
	public Text Tickets;

	[Header("Анимация полосы прогресса:")]
	public UITweener progressTween;

	[HideInInspector]
	public bool endStat;

	private void Awake()
	{
		Instance = this;
	}

	public void ActivateExitButtonInDepo()
	{
		ExitDepoButton.SetActive(true);
	}

	public void DeactivateExitButtonInDepo()
	{
		ExitDepoButton.SetActive(false);
	}

	//кнопка выхода в депо: штраф за пассажиров в поезде, затем итоги
	public void ExitInDepo()
	{
		GameController.Instance.FinishStatus = true;
		GameController.Instance.CheckDepoWithPass();
		EndGame(true);
	}

	public void SelectEndGame(bool show)
	{
		EndChooseWindow.SetActive(show);
	}

	//штрафов набрано до максимума: пауза, видео снимает штрафы, иначе поездка проиграна
	public void OpenRewardContainer()
	{
		NGameMenu.Instance.OnPauseButton_Click();
		EndGameNextButton.Instance.OnPause();
		RewardContainer.SetActive(true);
		rewardTickets.Success = ClearTickets;
		rewardTickets.ShowWindow(GameController.Instance.tickets);
	}

	private void ClearTickets()
	{
		GameController.Instance.tickets = 0;
		UITickets.Instance.Tickets.text = "0/" + GameController.Instance.maxTickets;
		//окно прячем кадром позже: RewardGameplay после этого вызова ещё запускает на нём счёт монет
		Invoke("HideRewardContainer", 0f);
	}

	private void HideRewardContainer()
	{
		RewardContainer.SetActive(false);
	}

	public void EndGame(bool win)
	{
		if (endStat)
		{
			return;
		}
		endStat = true;
		Time.timeScale = 1f;
		if (Train.player)
		{
			Train.player.canMove = false;
		}
		EndChooseWindow.SetActive(false);
		RewardContainer.SetActive(false);
		if (win)
		{
			GameController.Instance.FinishGame();
		}
		else
		{
			GameController.Instance.FinishStatus = true;
		}
		NGameMenu.Instance.State = win ? NGameMenu.NGameMenuState.Win : NGameMenu.NGameMenuState.Loss;

		//серебро за пассажиров за вычетом штрафов, опыт за пассажиров
		int passangers = GameController.Instance.passangersTransfered;
		int silver = win ? Mathf.Max(0, passangers * Stats.GetBalanceSilver() - GameController.Instance.tickets * Stats.TicketScore) : 0;
		int exp = win ? passangers * Stats.GetBalanceExp() : 0;
		Stats.Silver += silver;
		Stats.Exp += exp;
		//опыт поднимает уровень и звание на экране итогов
		if (UtilSkill.Instance)
		{
			UtilSkill.Instance.Game = true;
			UtilSkill.Instance.QuickRes(Stats.Level);
			UtilSkill.Instance.ChangeImagePers(Stats.Level);
		}
		Silver.text = string.Empty + silver;
		Exp.text = string.Empty + exp;
		Mood.text = string.Empty + (int)Stats.MainPassMood + "%";
		Tickets.text = string.Empty + GameController.Instance.tickets;

		FailContainer.Instance.ShowFails();
		TimeGame timeGame = FindObjectOfType<TimeGame>();
		if (timeGame)
		{
			timeGame.SaveTime(win);
		}
		(win ? WinWindow : LossWindow).SetActive(true);
		if (StarsLevel.Instance)
		{
			StarsLevel.Instance.GetFinalStars(passangers);
		}
	}

	//счётчик на экране итогов вырос или упал
	public void AnimateProgress(bool up)
	{
		if (!progressTween)
		{
			return;
		}
		if (up)
		{
			progressTween.PlayForward();
		}
		else
		{
			progressTween.PlayReverse();
		}
	}
}
