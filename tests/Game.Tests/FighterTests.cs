// Jobs 5 and 9: the difficulty page between the main menu and fighter select; choosing fighters on the
// fighter select page, and the rules of joining, choosing and readying.
using UnityEngine;
using Xunit;

public class FighterTests : FighterWorld
{
	[Fact]
	public void Two_players_choose_and_the_game_starts()
	{
		LoadFighterPage();
		// Shown(0) and Shown(1) are the planes each side shows: plane 1 on the first side at the
		// start, plane 2 on the second after L.
		Assert.Equal(1, Shown(0));

		Press(KeyCode.L);
		Assert.Equal(2, Shown(1));
		Press(KeyCode.J);
		// J and then L ready both sides, but the scene is still the select scene; the load starts
		// only after the second that follows.
		Press(KeyCode.L);
		Assert.Equal("ZhunBeiWanBi101", page.P1ReadySprite.spriteName);
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, Application.loadedLevelName);
		Engine.RunSeconds(1f);

		StateManger state = StateManger.getInstance();
		Assert.False(state.GetIsOnePlayer());
		Assert.Equal(1, state.GetPlayerOnePlaneId());
		Assert.Equal(2, state.GetPlayerTwoPlaneId());
		// The second player starts one life below LifeMaxNum, with every breaker, a score of 0 and
		// level index 1.
		Assert.Equal(StateManger.LifeMaxNum - 1, state.GetCurrentPlayerItemData(eHeroType.playerTwo).lifeNum);
		Assert.Equal(StateManger.BreakerMaxNum, state.GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum);
		Assert.Equal(0, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).currentLevelScore);
		Assert.Equal(1, GameMapManager.getInstance().GetCurrentLevelIndex());
		Assert.False(BXJoystickBinding.playerOnlyOne);
		Assert.Null(GameObject.Find("MainAudio"));
		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);
		Assert.Equal(LoadManger.GAME_SCENE, LoadManger.getInstance().LoadName);
	}

	[Fact]
	public void Difficulty_page_opens_what_is_unlocked_and_goes_to_fighter_select()
	{
		LoadMenu();
		Press(KeyCode.Return);
		Assert.True(difficulty.gameObject.activeSelf);
		Assert.False(menu.gameObject.activeSelf);

		// normal is locked until easy is cleared: the notice shows and the page still moves
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal("jiesuo01", LockDialogPage.getInstacne._lockAnimation.animationName);
		Press(KeyCode.DownArrow);
		Assert.True(difficulty._allButUI[2].LockSeAniLeft.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(menu.gameObject.activeSelf);

		// With this key set to 1, normal opens: choosing it stores the normall difficulty and
		// normal game mode and targets the select scene.
		PlayerPrefs.SetInt("DifficultyModeNormall", 1);
		Press(KeyCode.Return);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal(eDifficultyModeState.normall, StateManger.getInstance().getDifficultyModeState());
		Assert.Equal(eGameMode.normal, StateManger.getInstance().GetGameMode());
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, LoadManger.getInstance().LoadName);

		LoadFighterPage();
		// Escape goes back one page at a time, from fighter select to difficulty and then to the
		// menu.
		Press(KeyCode.Escape);
		Assert.True(difficulty.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(menu.gameObject.activeSelf);

		// After normal was chosen, the level loaded with its map is the level1_N prefab.
		GameSceneFixture.Load(withMap: true);
		Assert.NotNull(GameObject.Find("level1_N(Clone)"));
	}

	[Fact]
	public void A_plane_the_other_player_holds_is_skipped()
	{
		LoadFighterPage();
		Press(KeyCode.RightArrow);
		Assert.Equal(2, Shown(1));
		// Two more presses land on 2 again, as the second side skips plane 1, which the first side
		// holds. D then moves the first side from 1 to 3, past 2, which the second side holds.
		Press(KeyCode.RightArrow, 2);
		Assert.Equal(2, Shown(1));
		Press(KeyCode.D);
		Assert.Equal(3, Shown(0));
		// the voice is that of the plane shown, second in P1's row now
		Assert.Same(page._threePlane, page.audio.clip);
	}

	[Fact]
	public void A_locked_plane_cannot_be_readied()
	{
		LoadFighterPage();
		// A moves the first side backwards from 1 and wraps to 3.
		Press(KeyCode.A);
		Assert.Equal(3, Shown(0));

		Press(KeyCode.J);
		// J on the locked plane opens PayTwoItemPage, and while it is open D leaves the shown
		// plane unchanged; Escape closes it and stays on the select scene.
		Assert.NotNull(Object.FindObjectOfType(typeof(PayTwoItemPage)));
		Press(KeyCode.D);
		Assert.Equal(3, Shown(0));
		Press(KeyCode.Escape);
		Assert.Null(Object.FindObjectOfType(typeof(PayTwoItemPage)));
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, Application.loadedLevelName);

		// With isFreeVersions set, J plays the "jiesuo02" notice and the first side is still not
		// ready.
		StateManger.isFreeVersions = true;
		Press(KeyCode.J);
		Assert.Equal("jiesuo02", LockDialogPage.getInstacne._lockAnimation.animationName);
		Assert.False(page.P1ReadySprite.gameObject.activeSelf);
	}
}
