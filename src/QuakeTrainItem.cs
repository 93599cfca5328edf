/*
 * Rolls an object about its Z axis with a tween. The swing grows with player speed up to
 * amplWaveTrain, and the period shortens from 1.5 toward rateWaveTrain.
 */
using UnityEngine;

public class QuakeTrainItem : MonoBehaviour
{
	[Header("Max амплитуда колебания поезда:")]
	public float amplWaveTrain = 0.45f;

	[Header("Max частота колебания поезда:")]
	public float rateWaveTrain = 0.2f;

	public TweenRotation tR;

	public float koefTrain;

	private void FixedUpdate()
	{
		// A speed of 5 gives 0.35; from about 6.43 the default cap of 0.45 applies.
		koefTrain = 0.7f * (0.1f * Train.player.trainController.speed);
		if (koefTrain > amplWaveTrain)
		{
			koefTrain = amplWaveTrain;
		}
		tR.from = new Vector3(0f, 0f, 0f - koefTrain);
		tR.to = new Vector3(0f, 0f, koefTrain);
		tR.duration = Mathf.Lerp(1.5f, rateWaveTrain, Train.player.trainController.speed / Train.player.trainController.maxSpeed);
	}
}
