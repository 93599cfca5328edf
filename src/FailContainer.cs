using UnityEngine;

//счётчики нарушений за поездку и их список на экране итогов
public class FailContainer : MonoBehaviour
{
	public static FailContainer Instance;

	public int OverSpeed;

	public int WrongStop;

	public int MissStation;

	public int HardBreak;

	public int DepoWithPassNum;

	[Header("Строки списка нарушений:")]
	public LocFailItem[] items;

	private void Awake()
	{
		Instance = this;
	}

	//в списке остаются только нарушения, которые были
	public void ShowFails()
	{
		foreach (LocFailItem item in items)
		{
			item.OnEnable();
			item.gameObject.SetActive(item.N > 0);
		}
	}

	//мини-игру после аварии проиграли: поездка окончена
	public void ActivateAfterCrash(object param)
	{
		UICoinCounter.Instance.EndGame(false);
	}
}
