/*
 * Each test seeds PlayerPrefs or the rank data, loads the menu through MenuWorld and steers it
 * with Press. It then checks which pages are active, what StateManger records and which scene is
 * queued to load. The selection starts on story mode. Down reaches boss mode, three Downs reach
 * the rank page, four reach settings and five reach help, while Up from the start opens about.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 to 8: the main menu and the pages it opens, in the menu scene.</summary>
public class MenuTests : MenuWorld
{
	[Fact]
	public void Main_menu_boss_mode_goes_to_fighter_select()
	{
		// All six levels cleared unlocks boss mode; the next test clears only four and finds it
		// locked.
		for (int n = 1; n <= 6; n++)
			PlayerPrefs.SetInt("level" + n, 1);
		LoadMenu();

		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);

		Assert.Equal(eGameMode.boss, StateManger.getInstance().GetGameMode());
		// Choosing boss mode loads the loading scene, with fighter select queued as the scene it
		// loads next.
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, LoadManger.getInstance().LoadName);
		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void Boss_mode_is_locked_until_the_levels_are_cleared()
	{
		// levels 1 to 4 cleared: the last two are still to play
		for (int n = 1; n <= 4; n++)
			PlayerPrefs.SetInt("level" + n, 1);
		LoadMenu();

		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		// A locked choice opens the lock dialog in place of the mode, and the dialog is destroyed
		// within 2.5 s.
		LockDialogPage notice = (LockDialogPage)Object.FindObjectOfType(typeof(LockDialogPage));
		Assert.Equal("jiesuo01", notice._lockAnimation.animationName);
		Engine.RunSeconds(2.5f);
		Assert.True(notice == null);

		// the menu still takes input: story mode
		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		Assert.Equal(eGameMode.normal, StateManger.getInstance().GetGameMode());
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(difficulty.gameObject.activeSelf);
	}

	[Fact]
	public void Help_and_about_return_to_the_main_menu()
	{
		LoadMenu();

		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		Assert.True(about.gameObject.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(about.gameObject.activeSelf);

		Press(KeyCode.DownArrow, 5);
		Press(KeyCode.Return);
		Assert.True(help.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(help.gameObject.activeSelf);
	}

	[Fact]
	public void Settings_from_the_menu_are_kept_in_PlayerPrefs()
	{
		LoadMenu();
		Assert.True(music.isPlaying);

		Press(KeyCode.DownArrow, 4);
		Press(KeyCode.Return);
		PauseSetPage settings = PauseSetPage.getInstacne;
		Assert.True(settings.bigBGSprite.gameObject.activeSelf);
		// The first Return opens settings. The next Return toggles music, then Down and Return
		// toggle sound. A stored 1 in both keys goes with the music stopping, so 1 means off here.
		Press(KeyCode.Return);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);

		Assert.Equal(1, PlayerPrefs.GetInt(PauseSetPage.MUSIC_KEY_OPEN));
		Assert.Equal(1, PlayerPrefs.GetInt(PauseSetPage.SOUND_KEY_OPEN));
		Assert.False(music.isPlaying);
		Assert.True(settings.MusicButton.IconOffSprite.gameObject.activeSelf);
		Press(KeyCode.Escape);
		// Escape destroys the settings page and shows the menu again.
		Assert.True(settings == null);
		Assert.True(menu.gameObject.activeSelf);
	}

	[Fact]
	public void Rank_page_shows_the_saved_rankings()
	{
		// The rank entries use a number for playerName. The label writes one line per entry as
		// "place  name  score", sorted by score from high to low, so 900 comes before 500 whatever
		// the order they were added in.
		RankDataSaveManager.getInstance().addData(RankModeEnum.JvQing, new PersonRankStruct { playerName = 3, playerScore = 500 });
		RankDataSaveManager.getInstance().addData(RankModeEnum.JvQing, new PersonRankStruct { playerName = 1, playerScore = 900 });
		RankDataSaveManager.getInstance().addData(RankModeEnum.Boss, new PersonRankStruct { playerName = 2, playerScore = 300 });
		// The singletons are reset before the menu loads, so the page has to read the rankings
		// addData stored, not those held by the old instance.
		ResetGameSingletons();
		LoadMenu();

		Press(KeyCode.DownArrow, 3);
		Press(KeyCode.Return);
		RankPage rank = RankPage.getInstacne;
		Assert.Equal("1  1  900\n2  3  500\n", rank.JvQingRankLabel.text);
		Assert.Equal("1  2  300\n", rank.BossRankLabel.text);
		Assert.False(menu.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(rank == null);
		Assert.True(menu.gameObject.activeSelf);
	}
}
