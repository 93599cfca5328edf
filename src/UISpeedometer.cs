/*
 * Shows the player train's speed and its current speed limit as whole numbers in the chosen unit.
 * Both numbers are colored by whether the train is over the limit. Each value is multiplied by 3.6
 * and then divided by KoefSpeed, which SetKMH sets to 1 and SetMPH sets to 1.65. Both methods also
 * set the unit labels from localized strings. Awake chooses the starting unit and subscribes to
 * the unit-switch events, and OnDestroy unsubscribes them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpeedometer : MonoBehaviour
{
	public static UISpeedometer Instance;

    public Color normColor;
    public Color overSpeedColor;
    public Color WarningNormColor;
    public Color WarningColor;
    public Text labelWarning;
    public Text warningMark;
    public Text Speed;
    public Text speedMark;

	[HideInInspector]
	public float speedKoef = 3.6f;

	public string speedMetric = "kph";
	public float KoefSpeed = 1f;

    private float startTime;
	public AnimationCurve curve;

	private void Awake()
	{
		Instance = this;

		speedKoef = 3.6f;
		speedMetric = Localizator.GetString("KPHLoc");
		speedMark.text = speedMetric;
		warningMark.text = speedMetric;

		EventAgregator.AddListener("KphActive", SetKMH);
		EventAgregator.AddListener("MphActive", SetMPH);

		// This is an exact float comparison, so mph is chosen only when GetMetric returns exactly
		// 1.65f; any other value gives km/h.
		if(Stats.GetMetric() == 1.65f)
			SetMPH();
		else
			SetKMH();
	}

	void OnDestroy()
	{
		EventAgregator.RemoveListener("KphActive", SetKMH);
		EventAgregator.RemoveListener("MphActive", SetMPH);
	}

    // Use this for initialization
	void Start()
	{
		if (!Speed)
			Speed = GetComponent<Text>();
		if (!Speed)
			Destroy(this);
	}

	void FixedUpdate()
	{
		// For example, a speed of 20 shows 72 in km/h mode. In mph mode 72 / 1.65 ≈ 43.6, which
		// rounds to 44.
		Speed.text = string.Empty + Mathf.RoundToInt(Train.player.trainController.speed * speedKoef / KoefSpeed);
        labelWarning.text = string.Empty + Mathf.RoundToInt(Train.player.trainSpeedLimits.GetCurrentLimit() * 3.6f / KoefSpeed);

		// The same flag sets both color pairs every step, so the speed and the warning always
		// switch together.
		if (Train.player.trainSpeedLimits.isOverSpeed)
		{
			Speed.color = overSpeedColor;
			speedMark.color = overSpeedColor;
			labelWarning.color = WarningColor;
			warningMark.color = WarningColor;
		}else{
			Speed.color = normColor;
			speedMark.color = normColor;
			labelWarning.color = WarningNormColor;
			warningMark.color = WarningNormColor;
		}
	}

	public void SetKMH()
	{
		KoefSpeed = 1f;
		speedMetric = Localizator.GetString("KPHLoc");
		speedMark.text = speedMetric;
		warningMark.text = speedMetric;
	}

	public void SetMPH()
	{
		KoefSpeed = 1.65f;
		speedMetric = Localizator.GetString("MPHLoc");
		speedMark.text = speedMetric;
		warningMark.text = speedMetric;
	}
}
