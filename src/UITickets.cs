/*
 * Shows the ticket count as "tickets/maxTickets". AlarmTicket signals a new ticket with a sound
 * and restarted tweens, then refreshes the text. When tickets reach maxTickets, it opens the
 * reward container through UICoinCounter, but only for players without VIP status, while the menu
 * is in the Game state and the level is not finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITickets : MonoBehaviour
{
	public static UITickets Instance;
    
    public Text Tickets;
    
    [Header("Скрипт отображающий штрафы:")]
    public UITweener[] AlarmTweens;

	// Use this for initialization
	void Start()
	{
		Instance = this;
		Tickets.text = GameController.Instance.tickets + "/" + GameController.Instance.maxTickets;
	}

    public void AlarmTicket()
    {
        SoundPlayer.Instance.Play("ticket_negative", 1f);
        foreach(var tween in AlarmTweens)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        // For example, 3 tickets out of 5 shows "3/5".
        Tickets.text = GameController.Instance.tickets + "/" + GameController.Instance.maxTickets;
        // The empty branch makes VIP status skip the limit check entirely; a null VipManager
        // counts as non-VIP.
        if (VipManager.Instance != null && VipManager.Instance.VipStatus)
        {
        }
        else if (GameController.Instance.tickets >= GameController.Instance.maxTickets 
            && NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game 
            && !GameController.Instance.FinishStatus
            )
            UICoinCounter.Instance.OpenRewardContainer();
    }
}
