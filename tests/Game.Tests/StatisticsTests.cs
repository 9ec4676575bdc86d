// Job 31: the statistics SDK records a level's start as CreateMap makes it. (GameOverEffectManager's
// FinishLevel and GameLogicManager's FailLevel wait for the rest of the game to compile.)
using UnityEngine;
using Xunit;

public class StatisticsTests : World
{
	[Fact]
	public void A_level_start_is_recorded()
	{
		StateManger.getInstance().setDifficultyModeState(eDifficultyModeState.hard);
		GameMapManager.getInstance().SetCurrentLevelIndex(3);
		Make("Map").AddComponent<CreateMap>();

		Engine.Step();

		Assert.Equal(new[] { "StartLevel(normal_hard_3)" }, BXStatisticsManage.getInstance().Calls);
	}
}
