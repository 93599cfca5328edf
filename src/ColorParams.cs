/*
 * Holds a train's name and color settings as Inspector fields; inAppLocker on the same object
 * reads NameTrain from here when it is enabled.
 */
using UnityEngine;

public class ColorParams : MonoBehaviour
{
	public bool ColoredTrain;
	public Color32[] ColorsInterface;
	public Renderer MeshTrain;
	[Header ("Textures for Trains")]
	public string NameTrain;
	public int NumSlot;
	public bool Special;

	private void OnEnable ()
	{
		OnClickResult (0);
	}

	private void OnDisable ()
	{

	}

	public void OnClickResult (int i)
	{

	}

	public void SelectColor (int numColor)
	{

	}

	public void LoadColor ()
	{

	}

	void LoadSpecial ()
	{
	}
}
