/*
 * Brings up a level in the game scene and checks, frame by frame through Engine, which map prefab
 * is chosen and where it is parented. It then checks the HUD's first values and the statistics
 * call. Last comes the fixed order of level title, countdown, plane arrival and playing state. The
 * second test builds CreateMap by hand for several mode and difficulty pairs and finds each map's
 * clone under its own parent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelStartTests : World
{
	/// <summary>
	/// Shortcut to the StateManger singleton that both tests read and set.
	/// </summary>
	static StateManger State
	{
		get { return StateManger.getInstance(); }
	}

	[Fact]
	public void Level_starts_on_its_map_with_the_HUD_the_title_the_countdown_and_the_plane_flying_in()
	{
		// Level index 2 on hard gives the map "level2_H", the statistics key "normal_hard_2" and
		// the title sprite "level_03".
		GameMapManager.getInstance().SetCurrentLevelIndex(2);
		State.setDifficultyModeState(eDifficultyModeState.hard);
		GameObject scene = GameSceneFixture.Load(2, -1, true);
		Transform map = GameObject.Find("level2_H(Clone)").transform;
		Assert.Same(scene.transform, map.parent);
		// Only the enemy group for the chosen difficulty is active in the map, so hard is on and
		// easy is off.
		Assert.True(map.Find("enemys/hard").gameObject.activeSelf);
		Assert.False(map.Find("enemys/easy").gameObject.activeSelf);

		Engine.Step();
		Assert.Equal(eGame_World_State.begin, State.GameState);
		Assert.Equal("StartLevel(normal_hard_2)", BXStatisticsManage.getInstance().Calls.Last());
		combatUIPage hud = combatUIPage.getInstacne;
		// The HUD starts at score 0, life 2 and insurance 2 for player one.
		Assert.Equal(new[] { "0", "2", "2" }, new[] { hud.P1BXScoreLabel.text, hud.P1LifeLabel.text, hud.P1InsuranceLabel.text });
		Assert.Equal("player01_head02", hud.P1Icon.spriteName);
		// Enemies do not scroll during the intro; scrolling starts only once the plane is made
		// after the countdown.
		Assert.False(EnemyManger.getInstance().isScorllEnemy());

		// the bars slide in (2 s and 0.5 s), then the level title drops
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType(typeof(LevelTitlePage)) != null, 90));
		LevelTitlePage title = (LevelTitlePage)Object.FindObjectOfType(typeof(LevelTitlePage));
		// One more frame passes after the title appears, before its label sprite is read.
		Engine.Step();
		Assert.Equal("level_03", title._levelLabel.spriteName);
		Assert.True(scene.transform.Find("GameAudio/bg").audio.isPlaying);
		// The HUD bars are checked at their slid-in places, y 2900 and x -200, once the title is
		// up.
		Assert.Equal(2900f, hud.player1Bar.transform.position.y);
		Assert.Equal(-200f, hud.player1ScoreBar.transform.position.x);

		SkeletonAnimation countdown = scene.transform.Find("CountDown/countdown").GetComponent<SkeletonAnimation>();
		Assert.True(Engine.RunUntil(() => countdown.gameObject.activeSelf, 60));
		// By the time the countdown shows, the title page has been destroyed; Unity's == reports a
		// destroyed object as null.
		Assert.True(title == null);
		Assert.Equal("001", countdown.animationName);
		// The plane is made only when the countdown ends, and in that same frame the countdown
		// hides and the enemy layer starts scrolling.
		Assert.True(Engine.RunUntil(() => BJGameTools.getInstance().getPlayerOne() != null, 90));
		Assert.False(countdown.gameObject.activeSelf);
		Assert.True(EnemyManger.getInstance().isScorllEnemy());

		GameObject plane = BJGameTools.getInstance().getPlayerOne();
		Transform spawn = GameObject.Find("playerOne").transform;
		// The plane sits at the origin of the "playerOne" spawn point, and in a one-player level
		// only PlayerOneController is enabled.
		Assert.Same(spawn, plane.transform.parent);
		Assert.Equal(Vector3.zero, plane.transform.localPosition);
		Assert.True(plane.GetComponent<PlayerOneController>().enabled);
		Assert.False(plane.GetComponent<PlayerTwoController>().enabled);
		// Playing begins within 40 frames, with the plane at the "end" point of hero01_inScene and
		// a full HP bar.
		Assert.True(Engine.RunUntil(() => State.GameState == eGame_World_State.playing, 40));
		Assert.Equal(GameObject.Find("hero01_inScene").transform.Find("end").position, plane.transform.position);
		Assert.Equal(1f, hud.P1HPProgressBar.value);
	}

	[Fact]
	public void Map_is_loaded_by_level_and_difficulty_and_boss_mode_has_its_own()
	{
		// The enemies are loaded first. Each pass then makes a new parent and a new CreateMap, so
		// the maps from earlier passes stay where they are, and their names differ, so Find cannot
		// pick the wrong one.
		EnemyManger.getInstance().load();
		GameMapManager.getInstance().SetCurrentLevelIndex(3);
		// Boss mode loads "levelBossMode" whatever the level index; normal mode loads "level3_"
		// plus E or N for the difficulty.
		foreach ((eGameMode mode, eDifficultyModeState difficulty, string map) in new[] {
			(eGameMode.normal, eDifficultyModeState.easy, "level3_E"),
			(eGameMode.normal, eDifficultyModeState.normall, "level3_N"),
			(eGameMode.boss, eDifficultyModeState.hard, "levelBossMode") })
		{
			State.SetGameMode(mode);
			State.setDifficultyModeState(difficulty);
			GameObject parent = Make("scene");
			GameObject creator = Make("CreateMap", parent.transform);
			// The creator stays inactive while _isEdit is set, because Unity holds back Awake on
			// an inactive object, so the component sees the field before it builds the map.
			creator.SetActive(false);
			creator.AddComponent<CreateMap>()._isEdit = false;
			creator.SetActive(true);
			Assert.Same(parent.transform, GameObject.Find(map + "(Clone)").transform.parent);
		}
	}
}
