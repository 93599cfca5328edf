using UnityEngine;
using Xunit;

public class AchievementTests : EngineTest
{
	[Fact]
	public void AnAchievementCountsUpAndUnlocksOnceAtItsTarget()
	{
		var log = new System.Collections.Generic.List<string>();
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
		var achievements = new GameObject("Achievements").AddComponent<AchivementController>();
		int target = achievements.GetAchiv("shaker").target;

		for (int i = 0; i < target - 1; i++) achievements.SetAchiv("shaker");
		Assert.False(achievements.GetAchiv("shaker").unlocked);

		achievements.SetAchiv("shaker");
		achievements.SetAchiv("shaker", 3);

		var saved = achievements.GetAchiv("shaker");
		Assert.True(saved.unlocked);
		Assert.Equal(target + 3, saved.current_progress);
		Assert.Single(log, line => line == "Achivement unlocked: shaker");
	}
}
