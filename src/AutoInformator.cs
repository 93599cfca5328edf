using System;
using UnityEngine;

//автоинформатор поезда: объявляет следующую станцию, конечную или уход в депо
public class AutoInformator : MonoBehaviour
{
	public enum StatusInfo { LastStation, BeforeStation, ToDepo }

	[Serializable]
	public class Voice
	{
		public AudioClip[] nextStations; //"Следующая станция ..." по номеру станции
		public AudioClip lastStation;
		public AudioClip toDepo;
	}

	public StatusInfo State = StatusInfo.BeforeStation;
	//объявлять самому (в поезде едет игрок-пассажир)
	public bool AutoPlay;
	public AudioSource source;
	public Voice female;
	public Voice male;
	[Header("Номер следующей станции:")]
	public int index;

	MainTrain train;

	public bool ToDepo
	{
		get { return State == StatusInfo.ToDepo; }
	}

	void Start()
	{
		train = GetComponentInParent<MainTrain>();
		train.trainState.onStateChange += OnTrainState;
	}

	void OnDestroy()
	{
		if (train)
			train.trainState.onStateChange -= OnTrainState;
	}

	void OnTrainState(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{
			if (!ToDepo)
				NextIndex();
			if (AutoPlay && State == StatusInfo.LastStation)
				PlaySound();
		}
		if (state == TrainState.State.onStationExit && AutoPlay)
			PlaySound();
	}

	//следующая станция после текущей (или после пропущенной)
	public void NextIndex()
	{
		int step = train.routeFollower.forward ? 1 : -1;
		index = train.currentStation ? train.currentStation.IndexStation + step : index + step;
	}

	public void PlaySound()
	{
		Voice voice = Stats.GetInformatorVoice() == "male" ? male : female;
		AudioClip clip = voice.toDepo;
		if (State == StatusInfo.LastStation)
			clip = voice.lastStation;
		else if (State == StatusInfo.BeforeStation)
			clip = index >= 0 && index < voice.nextStations.Length ? voice.nextStations[index] : null;
		if (clip == null || !UserSettings.SoundEnabled)
			return;
		source.clip = clip;
		source.volume = UserSettings.SoundVolume;
		source.Play();
	}
}
