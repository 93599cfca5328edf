using UnityEngine;

//авария поезда: огонь и дым, звук удара, износ и сцена с пожарными
public class CrashTrain : MonoBehaviour
{
	public GameObject crashEffects;
	public AudioSource crashSound;
	[Header("С какой скорости (км/ч) авария даёт полный износ:")]
	public float heavyCrashSpeed = 40f;

	public void Crash(float speed)
	{
		if (crashEffects)
			crashEffects.SetActive(true);
		if (crashSound && UserSettings.SoundEnabled)
		{
			crashSound.volume = UserSettings.SoundVolume;
			crashSound.Play();
		}
		EventAgregator.Invoke("CrashDamage", speed * 3.6f >= heavyCrashSpeed);
		EventAgregator.Invoke("MiniGameCrash");
	}
}
