/*
 * On enable, registers itself and the EndGameNextButton on the same object as static instances and
 * hides the game canvas. Click defers to StartCutScene, and Reset shows the canvas and starts the
 * game.
 */
using UnityEngine;

public class Tumbler : MonoBehaviour
{
	public GameObject[] ItemsGamePlay;

	public static Tumbler Instance;

	[Header("FPSCanvas:")]
	public GameObject CameraCanvas;

	private void OnEnable()
	{
		Instance = this;
		EndGameNextButton.Instance = GetComponent<EndGameNextButton>();
		EndGameNextButton.Instance.GameCanvas.SetActive(false);
	}

	public void Click()
	{
		StartCutScene.Instance.CheckTumbler();
	}

	public void Reset()
	{
		EndGameNextButton.Instance.GameCanvas.SetActive(true);
		EndGameNextButton.Instance.StartGame();
	}
}
