// Jobs 21 and 23: the level's last boss dies, GameOverEffectManager plays the win and opens the victory
// page; ENTER goes on to the next level, or after the last one to the credits and the rank list. (The
// best score over levels and runs: ProgressTests.)
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class VictoryTests : World
{
	[Fact]
	public void The_level_boss_dying_wins_the_level_and_enter_goes_to_the_next()
	{
		GameSceneFixture.Load(3);
		// plane three, under the boss, fires its laser turret long enough to lie over the boss as it dies
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 300));
		Transform hero = BJGameTools.getInstance().getPlayerOne().transform;
		hero.position = new Vector3(0, hero.position.y, 0);
		GameObject laser = hero.Find("small_launcher_item/laser").gameObject;
		laser.GetComponent<HeroLauncherLaser>()._fireTime = 60;
		laser.SetActive(true);
		Engine.RunSeconds(2.5f); // past its 2 s warning
		VictoryPage page = GameSceneFixture.WinLevel();

		Assert.Equal(eGame_World_State.win, StateManger.getInstance().GameState);
		// the boss's 10000 and the 106 coins of its drop that the hero picked up
		Assert.Equal("10106", page.BXUILabelNumsP1.text);
		Assert.True(page.P1NewSprite.gameObject.activeSelf);
		Assert.Equal("10106", PlayerPrefs.GetString("p1MaxScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));

		GameSceneFixture.Press(KeyCode.Return);
		Assert.Null(GameObject.Find("Victory_Page(Clone)"));
		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);
		Assert.Equal(LoadManger.GAME_SCENE, LoadManger.getInstance().LoadName);
		Assert.Equal(2, GameMapManager.getInstance().GetCurrentLevelIndex());
	}

	[Fact]
	public void The_last_level_won_ends_the_run_in_the_credits_and_the_rank_list()
	{
		for (int i = 1; i <= 10; i++)
			RankDataSaveManager.getInstance().addData(RankModeEnum.JvQing, new PersonRankStruct { playerName = 1, playerScore = i * 3000 });
		GameMapManager.getInstance().SetCurrentLevelIndex(GameMapManager.getInstance().getLevelMax());
		GameSceneFixture.Load(2);
		GameSceneFixture.WinLevel();
		GameSceneFixture.Press(KeyCode.Return);

		Assert.Equal(LoadManger.END_CREDITS_SCENE, LoadManger.getInstance().LoadName);
		Assert.Equal(2, PlayerPrefs.GetInt("winPlay2"));
		ResetGameSingletons();
		List<PersonRankStruct> rank = RankDataSaveManager.getInstance().getRankDataList(RankModeEnum.JvQing);
		Assert.Equal(new[] { 30000, 27000, 24000, 21000, 18000, 15000, 12000, 10106, 9000, 6000 }, rank.Select(r => r.playerScore));
		Assert.Equal(Enumerable.Range(1, 10), rank.Select(r => r.ID));
		PersonRankStruct run = rank.Single(r => r.playerCur == 1);
		Assert.Equal(10106, run.playerScore);
		Assert.Equal(2, run.playerName);
	}
}
