using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PassengerModeTests : EngineTest
{
	static void KillZone(Vector3 position, Vector3 size)
	{
		var zone = new GameObject("track").AddComponent<BoxCollider>();
		zone.isTrigger = true;
		zone.size = size;
		zone.transform.position = position;
		zone.gameObject.AddComponent<ItemKill>().StateDeath = ItemKill.TypeDeath.TrainKill;
	}

	// The passenger scene: UI, two stations with a bot train's route, the player standing on the first
	// platform facing the track, a bot train that can be boarded, a pop-up panel, a death zone on the line
	// (harmless to a rider) that also covers the track past the second platform.
	[Fact]
	public void APassengerBoardsATrainRidesToTheNextStationGetsOffAndDiesOnTheTrack()
	{
		Stats.CharacterMode = 1;
		new GameObject("menu").AddComponent<NGameMenu>();
		new GameObject("sound").AddComponent<SoundPlayer>();
		StationTests.Part<CameraButton>("cameraButton");
		var popUp = StationTests.Part<PassangerPopUp>("popUp", p => p.NameStations = new[] { "S0", "S1" });
		var route = StationTests.Line(out Station s0, out Station s1);
		KillZone(new Vector3(0, 0, 60), new Vector3(4, 4, 4));
		var track = Object.FindObjectOfType<ItemKill>().gameObject.AddComponent<BoxCollider>();
		track.isTrigger = true;
		track.center = new Vector3(7, 0, 60);
		track.size = new Vector3(2, 3, 60);

		var player = new GameObject("player");
		player.SetActive(false);
		player.tag = "CharacterMode";
		player.transform.SetPositionAndRotation(new Vector3(4, 0, -5), Quaternion.Euler(0, -90, 0));
		var body = player.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		player.AddComponent<CapsuleCollider>();
		var walker = player.AddComponent<FPSController>();
		player.AddComponent<PlayerPassanger>();
		var bob = StationTests.Add<HeadBob>(player, "head", Vector3.zero);
		player.SetActive(true);
		s0.playerPassanger = walker;

		var bot = StationTests.TrainBody();
		bot.isPlayer = false;
		bot.GetComponentInChildren<PassangerInsideScan>(true).gameObject.AddComponent<PlayerEnterTrain>();
		bot.transform.position = new Vector3(0, 0, -50);
		bot.GetComponent<RouteFollower>().currentRoute = route;
		bot.GetComponent<RouteFollower>().currentPoint = route.points[0];
		bot.gameObject.SetActive(true);
		Host.Step(2);
		Assert.NotEmpty(s0.passangers);

		Assert.True(Host.StepUntil(() => bot.trainState.GetCurentState() == TrainState.State.onStationStay));
		Host.PressKey(KeyCode.W);
		Assert.True(Host.StepUntil(() => walker.currentTrain == bot, 300));
		Host.ReleaseKey(KeyCode.W);
		Assert.Same(walker, bot.PlayerPassanger);
		Assert.Null(s0.playerPassanger);
		Assert.True(bot.InformatorTrain.AutoPlay);
		Assert.False(bob.enabled);

		Assert.True(Host.StepUntil(() => bot.trainState.GetCurentState() == TrainState.State.onStationExit));
		Assert.Equal("next1", bot.InformatorTrain.source.clip.name);
		Assert.True(bot.InformatorTrain.source.isPlaying);
		Assert.False(popUp.PopUpStation.activeSelf);
		Assert.True(Host.StepUntil(() => popUp.PopUpStation.activeSelf));
		Assert.Equal("S1", popUp.StationUI.text);
		Assert.True(player.transform.position.z > 80);
		Assert.False(PlayerPassanger.Instance.isDead);
		Assert.True(Host.StepUntil(() => bot.trainState.GetCurentState() == TrainState.State.onStationStay));

		Host.PressKey(KeyCode.S);
		Assert.True(Host.StepUntil(() => walker.currentTrain == null, 300));
		Assert.Same(walker, s1.playerPassanger);
		Assert.Null(bot.PlayerPassanger);
		Assert.False(bot.InformatorTrain.AutoPlay);
		Assert.True(bob.enabled);
		Assert.True(Host.StepUntil(() => PlayerPassanger.Instance.isDead, 500));
		Host.ReleaseKey(KeyCode.S);
		Assert.False(walker.enabled);
		Assert.True(body.useGravity);
	}
}
