/*
 * Animates four fill bars toward a train's power, speed, weight and capacity, each as a fraction
 * of a fixed maximum. It also tints the first two bars red or blue depending on the train's damage
 * and repair state. SetTrain stores the values in static fields and restarts the Lerp coroutine by
 * name, and Lerp in turn restarts LerpColor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TrainStatistic : MonoBehaviour {
	public static TrainStatistic Instance;
	public Image[] trainStat;
	const float MaxSpeed = 120;
	const float MaxPower = 10;
	const float MaxWeight = 60;
	const float MaxCapacity = 390;
	public static float Speed;
	public static float Power;
	public static float Weight;
	public static float Capacity;
	float duration = 1f;
	float durationColor = 0.3f;
	public Color blue;
	public Color red;
	void Start(){
		Instance = this;
	}

	public void SetTrain(string NameTrain, float speed, float power, float weight, float capacity){
		Speed = speed;
		Power = power;
		Weight = weight;
		Capacity = capacity;
		// Stopping by name first keeps two Lerp runs from fighting over the bars when SetTrain is
		// called again within a second.
		StopCoroutine ("Lerp");
		StartCoroutine ("Lerp",NameTrain);
	}
	IEnumerator Lerp(string NameTrain){
		var finishTime = Time.time + duration;
		StopCoroutine ("LerpColor");
		// Damage of 40 or more, an ongoing repair or a damaged flag gives red.
		if (Stats.GetDamageTrain (NameTrain) >= 40 || Stats.RepairProccess(NameTrain) || Stats.GetDamaged(NameTrain)) {
			StartCoroutine ("LerpColor", true);
		} else {
			StartCoroutine ("LerpColor", false);
		}
		while (Time.time < finishTime) {
			var factor = (finishTime - Time.time) / duration;
			// Factor rises from 0 to 1 over the duration, so a quarter of a second in it is 0.25.
			factor = 1f - factor;
			// Each frame lerps from the current fill rather than a fixed start. For example, a
			// speed of 60 targets 60 / 120 = 0.5.
			trainStat [1].fillAmount = Mathf.Lerp (trainStat [1].fillAmount, Speed / MaxSpeed, factor);
			trainStat [0].fillAmount = Mathf.Lerp (trainStat [0].fillAmount, Power / MaxPower, factor);
			trainStat [2].fillAmount = Mathf.Lerp (trainStat [2].fillAmount, Weight / MaxWeight, factor);
			trainStat [3].fillAmount = Mathf.Lerp (trainStat [3].fillAmount, Capacity / MaxCapacity, factor);
			yield return null;
		}
	}
	IEnumerator LerpColor(bool block)
	{
		var finishTime = Time.time + duration;
		// The start colour is read from bar 0 and applied to both bars 0 and 1.
		Color color = trainStat [0].color;
		Color endColor;
		if (block) {
			endColor = red;
		} else {
			endColor = blue;
		}
		while (Time.time < finishTime)
		{
			var factor = (finishTime - Time.time) / duration;
			factor = 1f - factor;

			trainStat[0].color = Color.Lerp (color, endColor, factor);
			trainStat[1].color = Color.Lerp (color, endColor, factor);
			yield return null;
		}
	}
	public void LoadDataSpeed(string NameTrain){
	}
}
