// Job 31: the statistics SDK records a level's start as CreateMap makes it, its finish at the end of
// the win (GameOverEffectManager) and its fail when the player gives up (GameLogicManager.openGameOverPage).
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

	[Fact]
	public void A_level_won_then_the_next_one_lost_are_recorded_each_with_its_level()
	{
		StateManger.isFreeVersions = true;
		GameSceneFixture.Load();
		GameSceneFixture.WinLevel();
		GameSceneFixture.Press(KeyCode.Return);
		GameSceneFixture.LoadNextScene();
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 300));
		StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).lifeNum = 0;
		GameUpdate.getInstance.RevivePlayer(eHeroType.playerOne);
		Engine.Step();
		Assert.NotNull(GameObject.Find("Pay_Free_Page(Clone)"));
		GameSceneFixture.Press(KeyCode.Escape);

		Assert.NotNull(GameObject.Find("Failure_Page(Clone)"));
		Assert.Equal(new[] { "StartLevel(normal_easy_1)", "FinishLevel(normal_easy_1)", "StartLevel(normal_easy_2)", "FailLevel(normal_easy_2)" },
			BXStatisticsManage.getInstance().Calls);
	}
}
