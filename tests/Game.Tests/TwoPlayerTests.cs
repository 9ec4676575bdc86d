// Job 25: two players, each with its own controller and keys and its own HUD bar; the enemy set meant
// for two comes on; at the win each plane keeps its own form. (The shared revive: GameOverTests.)
using UnityEngine;
using Xunit;

public class TwoPlayerTests : World
{
	static bool Playing()
	{
		return StateManger.getInstance().GameState == eGame_World_State.playing;
	}

	/// <summary>
	/// Holds a key for ten frames, then releases it for ten, so each plane's movement is measured
	/// after it settles.
	/// </summary>
	static void Hold(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Run(10);
		Input.SetKey(key, false);
		Engine.Run(10);
	}

	[Fact]
	public void Each_player_flies_with_its_own_keys_and_has_its_own_hud()
	{
		GameSceneFixture.Load(1, 2, true);
		Assert.True(Engine.RunUntil(Playing, 300));
		// In a two-player level the map's "twos" enemy group is switched on.
		Assert.True(GameObject.Find("level1_E(Clone)").transform.Find("enemys/twos").gameObject.activeSelf);
		combatUIPage hud = combatUIPage.getInstacne;
		// Player two's score bar sits at x 200, to one decimal place, and the HUD shows 2 lives
		// for that player.
		Assert.Equal(200f, hud.player2ScoreBar.transform.position.x, 1);
		Assert.Equal("2", hud.P2LifeLabel.text);

		Transform one = BJGameTools.getInstance().getPlayerOne().transform;
		Transform two = BJGameTools.getInstance().getPlayerTwo().transform;
		// The wait lets plane two finish its entry path before keys are checked; the result is not
		// asserted.
		Engine.RunUntil(() => two.GetComponent<PlayerTwoController>().GetIsRevivePathOver(), 60);
		Vector3 oneAt = one.position;
		Vector3 twoAt = two.position;
		// Up arrow moves only plane two, and W moves only plane one.
		Hold(KeyCode.UpArrow);
		Assert.Equal(oneAt, one.position);
		Assert.True(two.position.y > twoAt.y);
		twoAt = two.position;
		Hold(KeyCode.W);
		Assert.True(one.position.y > oneAt.y);
		Assert.Equal(twoAt, two.position);
	}

	[Fact]
	public void At_the_win_player_two_keeps_its_super_form()
	{
		GameSceneFixture.Load(1, 2);
		Assert.True(Engine.RunUntil(Playing, 300));
		GameObject two = BJGameTools.getInstance().getPlayerTwo();
		// The super form is set to last 60, and StartChangeSuperTwo with the value 2 turns plane
		// two into it. The win must leave plane_in_super playing.
		two.GetComponent<PlayerTwoController>().superStateDelayTime = 60;
		NotificationCenter.getInstance().PostNotification(null, "StartChangeSuperTwo", 2);
		SkeletonAnimation plane = two.GetComponent<SkeletonAnimation>();
		Assert.True(Engine.RunUntil(() => plane.animationName == "plane_in_super", 60));

		GameSceneFixture.WinLevel();
		Assert.Equal("plane_in_super", plane.animationName);
	}
}
