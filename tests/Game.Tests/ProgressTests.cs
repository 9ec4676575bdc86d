// Job 32: progress saved. Levels cleared (GameOverEffectManager, as the last boss of a level dies) and
// best scores (VictoryPage, opened as GameOverEffectManager opens it) are kept in PlayerPrefs, and after a
// restart the menu, the fighter page and the victory page read them back.
using UnityEngine;
using Xunit;

public class ProgressTests : FighterWorld
{
	/// <summary>Plays level n on normal until its boss dies and the level-clear effect starts.</summary>
	static void ClearLevel(int n)
	{
		Engine.Reset();
		ResetGameSingletons();
		GameSceneFixture.Load();
		StateManger.getInstance().setDifficultyModeState(eDifficultyModeState.normall);
		GameMapManager.getInstance().SetCurrentLevelIndex(n);
		GameLogicManager.getInstance.setHeroFireLauncher(false);
		Object group = Object.Instantiate(Resources.Load("Level/Parts/bossGroup2"), new Vector3(0, StateManger.MAP_INITIAL_Y, 0), Quaternion.identity);
		EnemyNormalControl boss = ((GameObject)group).transform.Find("boss").GetComponent<EnemyNormalControl>();
		Assert.True(Engine.RunUntil(() => boss.GetComponent<BossBase>().isInScene(), 300));
		Assert.True(Engine.RunUntil(() => { boss.Hurt(100, Buttle_Owner_Type.HERO_ONE); return StateManger.getInstance().GameState == eGame_World_State.cameraEffect; }, 300));
		Engine.Step();
	}

	/// <summary>The victory page after a level, opened as GameOverEffectManager opens it with P1's run
	/// score; then the game scene loads again for the next level. True if the page marks a new best.</summary>
	static bool Victory(int score)
	{
		GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore = score;
		VictoryPage victory = VictoryPage.getInstacne;
		victory.setP1ScoreValue(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerOne));
		victory.openPage();
		Engine.RunSeconds(3.5f);
		bool best = victory.P1NewSprite.gameObject.activeSelf;
		Application.LoadLevel(LoadManger.GAME_SCENE);
		Engine.Step();
		return best;
	}

	[Fact]
	public void Cleared_levels_open_boss_mode_and_plane_three_at_the_next_start()
	{
		for (int n = 1; n <= 6; n++)
			ClearLevel(n);

		Engine.Reset();
		ResetGameSingletons();
		LoadMenu();
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal(eGameMode.boss, StateManger.getInstance().GetGameMode());

		LoadFighterPage();
		Press(KeyCode.A);
		Press(KeyCode.J);
		Assert.Equal("ZhunBeiWanBi103", page.P1ReadySprite.spriteName);
	}

	[Fact]
	public void A_best_score_is_kept_over_levels_and_runs()
	{
		GameScoreManager.getInstance().InitCurrentPlayerScoreData();
		Assert.True(Victory(500));
		Assert.True(Victory(1200));

		Engine.Reset();
		ResetGameSingletons();
		GameScoreManager.getInstance().InitCurrentPlayerScoreData();
		Assert.False(Victory(800));
		Assert.Equal(1200, GlobalData.GetInstance().getP1MaxScore());
	}
}
