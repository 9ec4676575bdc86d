/*
 * Drives story-mode dialogs in a loaded game scene with keyboard input, and reads the typed text
 * back from each dialog box. LoadStoryLevel sets story mode and then loads the level, then waits
 * until StateManger's singleton reports the dialogue state; Press and TalkThrough feed UpArrow so
 * the dialog advances. The first test follows the opening dialog speaker by speaker, through to
 * play and the level tip. The second forces the win state and calls changeWinOverState, then
 * checks that a closing dialog runs before the game settles on win and pauses.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DialogTests : World
{
	static StateManger State
	{
		get { return StateManger.getInstance(); }
	}

	/// <summary>
	/// Reads the private field currentTip by reflection, which holds the part of the line typed so
	/// far: "E" just after typing starts, the whole line once the box's effect is over.
	/// </summary>
	static string Typed(DialogActionControl box)
	{
		return (string)typeof(DialogActionControl).GetField("currentTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
	}

	/// <summary>
	/// Holds the key for one frame and releases it for one frame, so a Press that follows another
	/// is read as a new press and not as a key still held.
	/// </summary>
	static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	/// <summary>A story level (no menu sets story mode: the test does) up to the start of its opening dialog.</summary>
	static void LoadStoryLevel(int planeTwo = -1)
	{
		State.SetGameMode(eGameMode.story);
		GameSceneFixture.Load(1, planeTwo);
		// RunUntil returns false once its 200 frames pass, so a level that never reaches the
		// dialogue fails this Assert and the test does not hang.
		Assert.True(Engine.RunUntil(() => State.GameState == eGame_World_State.dialogue, 200));
		Assert.True(State.GetIsDialoging());
	}

	/// <summary>UpArrow every other frame until the dialog is over.</summary>
	static bool TalkThrough()
	{
		// Flipping UpArrow every frame gives a fresh press every second frame; the result is false
		// if the dialog is still running after 600 frames.
		return Engine.RunUntil(() =>
		{
			Input.SetKey(KeyCode.UpArrow, !Input.GetKey(KeyCode.UpArrow));
			return !State.GetIsDialoging();
		}, 600);
	}

	[Fact]
	public void Story_level_opens_with_its_dialog_typed_line_by_line_then_shows_the_level_tip()
	{
		// two players: both planes' entries reach the dialogue state
		LoadStoryLevel(2);
		DialogActionControl one = GameObject.Find("dialog_one").GetComponent<DialogActionControl>();
		DialogActionControl two = GameObject.Find("dialog_two").GetComponent<DialogActionControl>();
		// Speaker two's box starts off screen here; the test checks later that it stays there
		// until its turn and returns after the dialog.
		Vector3 twoOut = two.transform.position;

		// two seconds on, speaker one's box slides in with its flag, then his line types
		Assert.True(Engine.RunUntil(() => !one.GetIsEffectOver(), 100));
		// Enemies stop scrolling while the dialog runs; the check at the end shows they scroll
		// again once it closes.
		Assert.False(EnemyManger.getInstance().isScorllEnemy());
		Assert.Equal(GameObject.Find("dialog_one_in").transform.position, one.transform.position);
		Assert.Equal(new[] { "two" }, one.transform.Find("flag").Cast<Transform>().Where(f => f.gameObject.activeSelf).Select(f => f.name));
		Assert.Equal("E", Typed(one));

		// no advance while a line is still typing
		Press(KeyCode.UpArrow);
		// Ten frames after a press made while the line was still typing, box two has not moved, so
		// that press was dropped.
		Engine.Run(10);
		Assert.Equal(twoOut, two.transform.position);
		Assert.True(Engine.RunUntil(() => one.GetIsEffectOver(), 60));
		Assert.Equal("Enemy planes ahead.", Typed(one));

		Press(KeyCode.UpArrow);
		Assert.True(Engine.RunUntil(() => !two.GetIsEffectOver(), 40));
		Assert.Equal(GameObject.Find("dialog_two_in").transform.position, two.transform.position);
		Assert.True(Engine.RunUntil(() => two.GetIsEffectOver(), 120));
		Assert.Equal("Stay close, we go in together.", Typed(two));

		Press(KeyCode.UpArrow);
		Assert.False(State.GetIsDialoging());
		Assert.Equal(eGame_World_State.playing, State.GameState);
		Assert.True(EnemyManger.getInstance().isScorllEnemy());
		Transform tip = GameObject.Find("LevelTip").transform.Find("tip");
		Assert.Equal(new[] { "level_1" }, tip.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		// 1.1 seconds after the dialog ends, box two is back at its starting place.
		Engine.RunSeconds(1.1f);
		Assert.Equal(twoOut, two.transform.position);
	}

	[Fact]
	public void Story_level_closing_dialog_has_its_own_lines_then_the_planes_leave_and_the_level_is_won()
	{
		LoadStoryLevel();
		Assert.True(TalkThrough());
		Transform spawn = GameObject.Find("playerOne").transform;
		// y is the spawn point's height before the closing dialog; at the end it must be higher,
		// as the planes fly off.
		float y = spawn.position.y;

		// as GameOverEffectManager does once the boss is down
		State.GameState = eGame_World_State.win;
		GameUpdate.getInstance.changeWinOverState();
		DialogActionControl one = GameObject.Find("dialog_one").GetComponent<DialogActionControl>();
		Assert.True(Engine.RunUntil(() => !one.GetIsEffectOver(), 100));
		Assert.True(Engine.RunUntil(() => one.GetIsEffectOver(), 120));
		Assert.Equal("The sky is ours again.", Typed(one));

		Assert.True(TalkThrough());
		// Right after the closing dialog the state is playing again; only 1.1 seconds later does
		// it turn to win, with the game paused.
		Assert.Equal(eGame_World_State.playing, State.GameState);
		Engine.RunSeconds(1.1f);
		Assert.Equal(eGame_World_State.win, State.GameState);
		Assert.True(GameUpdate._gamePause);
		Assert.True(spawn.position.y > y);
	}
}
