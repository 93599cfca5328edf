using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyInjectButton
{
	public static List<Button> getBtnLoadedList()
	{
		return new List<Button>(Object.FindObjectsOfType<Button>());
	}
}
