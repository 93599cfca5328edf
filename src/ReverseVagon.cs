/*
 * When the ReverseVagon event fires, turns this car's model 180 degrees if its own Train is marked
 * reversed, and shifts the model by Koef along local Z when NeedTranslate is set.
 */
using UnityEngine;

public class ReverseVagon : MonoBehaviour
{
	public GameObject Model;

	public bool NeedTranslate;

	public float Koef;

	private void OnEnable()
	{
		EventAgregator.AddListener("ReverseVagon", Reverse);
	}

	private void OnDisable()
	{
		EventAgregator.RemoveListener("ReverseVagon", Reverse);
	}

	private void Reverse()
	{
		if (base.gameObject.GetComponent<Train>().ReverseVagon)
		{
			Model.transform.Rotate(0f, 180f, 0f);
			if (NeedTranslate)
			{
				Model.transform.Translate(0f, 0f, Koef);
			}
		}
	}
}
