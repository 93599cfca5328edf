/*
 * Pulses every emitter in items: on alternate timer ticks it sets emission to 50 for 1.5 seconds
 * while show is true, and sets it to zero on the other ticks.
 */
using UnityEngine;

public class ParticleLoop : MonoBehaviour
{

	public ParticleSystem[] items;
	public bool show;
	public float timeRate;
	/// <summary>
	/// Flips sign each tick, so the 1st, 3rd and later odd ticks may burst and even ticks silence.
	/// </summary>
	int sign=-1;
	private ParticleSystem.EmissionModule emissionModule;
	private ParticleSystem.MinMaxCurve rate;
	void Start(){
		// First tick comes after one second, then every timeRate seconds.
		InvokeRepeating ("Repeat",1,timeRate);
	}
	void Repeat(){
		sign*=-1;
		if (sign<0) {
			foreach(ParticleSystem it in items){
				emissionModule = it.emission;
				rate.constant = 0;
				emissionModule.rateOverTime = rate;
			}
		}else {
			if(show == true){
				foreach(ParticleSystem it in items){
					emissionModule = it.emission;
					rate.constant = 50;
					emissionModule.rateOverTime = rate;
					Invoke("ClosePart",1.5f);
				}
			}
		}
	}

	public void ClosePart(){
		foreach (ParticleSystem it in items) {
			emissionModule = it.emission;
			rate.constant = 0;
			emissionModule.rateOverTime = rate;
		}
	}

	/// <summary>
	/// Stops only future bursts; one already running still ends through ClosePart.
	/// </summary>
	public void Close(){
		show = false;
	}

	public void Open(){
		show = true;
	}
}
