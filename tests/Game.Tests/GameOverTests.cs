// Jobs 22 and 25: the last life lost opens the pay page (billing answers unpaid); giving up shows the
// failure page, then the menu. A week card revives without it; with two players the game is lost only
// when both are out, and a revive brings both back.
using System;
using UnityEngine;
using Xunit;

public class GameOverTests : ServerWorld
{
	public GameOverTests()
	{
		// Each test starts after the SDK has been sent ActivityInit and the test server has
		// received at least one request.
		FirstScene.Sdk().SendMessage("ActivityInit", "imei-9");
		StepUntil(() => server.Requests.Length > 0);
	}

	static void Buy(KeyCode key, int payCalls)
	{
		GameSceneFixture.Press(key);
		// Waits for the pay calls recorded by BXStatisticsManage to reach payCalls, so the test
		// goes on once the billing call is made and not after a set number of frames.
		StepUntil(() => BXStatisticsManage.getInstance().Calls.FindAll(c => c.StartsWith("pay(")).Count == payCalls);
	}

	/// <summary>The player's plane is lost with no life left, as HeroOneControl hands it on.</summary>
	static void Out(eHeroType player)
	{
		BJGameTools tools = BJGameTools.getInstance();
		UnityEngine.Object.Destroy(player == eHeroType.playerOne ? tools.getPlayerOne() : tools.getPlayerTwo());
		StateManger.getInstance().GetCurrentPlayerItemData(player).lifeNum = 0;
		GameUpdate.getInstance.RevivePlayer(player);
		// Unity's Destroy takes effect at the end of the frame, so this step lets the plane go and
		// RevivePlayer's effects show before the test checks them.
		Engine.Step();
	}

	static bool Playing()
	{
		return StateManger.getInstance().GameState == eGame_World_State.playing;
	}

	[Fact]
	public void Out_of_lives_unpaid_revive_then_the_failure_page_and_the_menu()
	{
		GameSceneFixture.Load();
		Assert.True(Engine.RunUntil(Playing, 300));
		// The score is set so that the failure page and the rank list can be checked for 700.
		GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore = 700;
		Out(eHeroType.playerOne);
		Assert.Equal(eGame_World_State.lose, StateManger.getInstance().GameState);
		Assert.True(GameUpdate._gamePause && iTween.isPause);
		Assert.NotNull(GameObject.Find("Pay_Page(Clone)"));

		// With billing unpaid, the call is recorded, lifeNum drops to -1 and the game stays lost.
		Buy(KeyCode.Return, 1);
		Assert.Contains("pay(1,firstpay,0,2,1)", BXStatisticsManage.getInstance().Calls);
		Assert.Equal(-1, StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).lifeNum);
		Assert.Equal(eGame_World_State.lose, StateManger.getInstance().GameState);

		// Escape closes the pay page and opens the failure page: the first player's score reads
		// 700, the second player's label is hidden in a one-player game, and 700 is first in the
		// rank list.
		GameSceneFixture.Press(KeyCode.Escape);
		Assert.Null(GameObject.Find("Pay_Page(Clone)"));
		Assert.Equal("700", FailurePage.getInstacne.P1ScoreLabel.text);
		Assert.False(FailurePage.getInstacne.P2ScoreLabel.gameObject.activeSelf);
		Assert.Equal(700, RankDataSaveManager.getInstance().getRankDataList(RankModeEnum.JvQing)[0].playerScore);

		// Return ends both the game pause and the iTween pause, and targets the main scene on the
		// main menu page.
		GameSceneFixture.Press(KeyCode.Return);
		Assert.False(GameUpdate._gamePause || iTween.isPause);
		Assert.Equal(LoadManger.MAIN_SCENE, LoadManger.getInstance().LoadName);
		Assert.Equal(PageIndexEnum.Main_Menu_Page, GlobalData.pageINdex);
	}

	[Fact]
	public void A_week_card_refills_the_lives_without_the_pay_page()
	{
		GameSceneFixture.Load();
		Assert.True(Engine.RunUntil(Playing, 300));
		Out(eHeroType.playerOne);
		// DownArrow moves to the week card before buying, and the next billing answer is set to
		// paid.
		GameSceneFixture.Press(KeyCode.DownArrow);
		BxPay.AnswerNextPaidForTest();
		Buy(KeyCode.Return, 1);
		Assert.True(Playing() && !GameUpdate._gamePause);
		Assert.Null(GameObject.Find("Pay_Page(Clone)"));

		// A second loss brings no pay page: lives go back to LifeMaxNum - 1 and a plane is in play
		// again, so the card goes on reviving.
		Out(eHeroType.playerOne);
		Assert.True(Playing());
		Assert.Null(GameObject.Find("Pay_Page(Clone)"));
		Assert.Equal(StateManger.LifeMaxNum - 1, StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).lifeNum);
		Assert.NotNull(BJGameTools.getInstance().getPlayerOne());
	}

	[Fact]
	public void Two_players_lose_only_when_both_are_out_and_a_revive_brings_both_back()
	{
		GameSceneFixture.Load(1, 2);
		Assert.True(Engine.RunUntil(Playing, 300));
		// One player out while the other still flies keeps the game playing; only the second loss
		// turns it to lose.
		Out(eHeroType.playerOne);
		Assert.True(Playing());
		Assert.Null(GameObject.Find("Pay_Page(Clone)"));

		Out(eHeroType.playerTwo);
		Assert.Equal(eGame_World_State.lose, StateManger.getInstance().GameState);
		BxPay.AnswerNextPaidForTest();
		Buy(KeyCode.Return, 1);
		// One paid revive refills both players' lives to LifeMaxNum - 1 and brings both planes
		// back.
		Assert.True(Playing());
		foreach (eHeroType player in new[] { eHeroType.playerOne, eHeroType.playerTwo })
			Assert.Equal(StateManger.LifeMaxNum - 1, StateManger.getInstance().GetCurrentPlayerItemData(player).lifeNum);
		Assert.NotNull(BJGameTools.getInstance().getPlayerOne());
		Assert.NotNull(BJGameTools.getInstance().getPlayerTwo());
	}
}
