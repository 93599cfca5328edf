using UnityEngine;
using Xunit;

public class EventTests : EngineTest
{
	[Fact]
	public void AListenerRemovedOnDisableIsNoLongerCalledWhileOthersStillAre()
	{
		int played = 0, counted = 0;
		var go = new GameObject("Cut");
		go.SetActive(false);
		var cut = go.AddComponent<ItemCutScene>();
		cut.idEvent = "DoorsCut";
		cut.Events.AddListener(() => played++);
		go.SetActive(true);
		EventHandlerArg count = value => counted += (int)value;
		EventAgregator.AddListener("DoorsCut", count);

		EventAgregator.Invoke("DoorsCut", 2);
		Host.Step(2);
		cut.gameObject.SetActive(false);
		EventAgregator.Invoke("DoorsCut", 3);
		Host.Step(2);
		EventAgregator.RemoveListener("DoorsCut", count);
		EventAgregator.Invoke("DoorsCut", 4);

		Assert.Equal(1, played);
		Assert.Equal(5, counted);
	}
}
