// Jobs 2 and 3: the SDK object of the first scene starts the pads and the statistics, and the Android
// key and stick messages sent to it drive the menus and the heroes.
using UnityEngine;
using Xunit;

public class JoystickTests : MenuWorld
{
	/// <summary>
	/// Presses and releases one pad key through the SDK object's Android messages, with a frame
	/// after each so the down and the up land in separate frames; Pad(sdk, 66) sends "66;0;0" to
	/// both, and player defaults to pad 0.
	/// </summary>
	static void Pad(GameObject sdk, int keyCode, int player = 0)
	{
		sdk.SendMessage("ReceiveAnyDownKey", keyCode + ";" + player + ";0");
		Engine.Step();
		sdk.SendMessage("ReceiveAnyUpKey", keyCode + ";" + player + ";0");
		Engine.Step();
	}

	[Fact]
	public void Start_up_makes_two_pads_and_starts_statistics_when_the_device_id_comes()
	{
		// The channel and key go into PlayerPrefs before the SDK object is made, because the
		// start-up Init asserted below must carry them, as "Init(key1,Xiaomi)".
		PlayerPrefs.SetString("channelId", "Xiaomi");
		PlayerPrefs.SetString("umKey", "key1");
		GameObject sdk = FirstScene.Sdk();
		Engine.Run(2);
		// Start-up makes exactly two pads: player 2 exists and player 3 does not.
		Assert.NotNull(BXJoystick.getPlayerById(BXJoystick.PLAYER_2));
		Assert.Null(BXJoystick.getPlayerById(BXJoystick.PLAYER_3));
		Assert.Equal(new[] { "Init(key1,Xiaomi)" }, BXUmGameSdk.Instance.Calls);
		// Statistics wait for the device id, so nothing reaches them until ActivityInit arrives;
		// after it, init() is called once with game id "1" and the saved channel.
		Assert.Empty(BXStatisticsManage.getInstance().Calls);

		sdk.SendMessage("ActivityInit", "860000000000001");
		Engine.Run(2);

		BXStatisticsManage statistics = BXStatisticsManage.getInstance();
		Assert.Equal(new[] { "init()" }, statistics.Calls);
		Assert.Equal("1", statistics.GameId);
		Assert.Equal("Xiaomi", statistics.ChannelId);
	}

	[Fact]
	public void Pads_drive_the_menu_one_step_per_push()
	{
		GameObject sdk = FirstScene.Sdk();
		LoadMenu();

		// The stick is held at -1 on its second field for ten frames, then set back to 0. Key 66
		// then opens the about page, the page one Up reaches in MenuTests, so the held stick
		// counted as a single push.
		sdk.SendMessage("ReceiveAnyAxis", "0;-1;1;0;0");
		Engine.Run(10);
		sdk.SendMessage("ReceiveAnyAxis", "0;0;1;0;0");
		Pad(sdk, 66);
		Assert.True(about.gameObject.activeSelf);
		// Key 4 from pad 1 leaves the about page and shows the menu again.
		Pad(sdk, 4, 1);
		Assert.True(menu.gameObject.activeSelf);

		// Key 20 from pad 1, then key 96 from pad 0, lands on the entry whose lock dialog plays
		// "jiesuo01".
		Pad(sdk, 20, 1);
		Pad(sdk, 96);
		Assert.Equal("jiesuo01", LockDialogPage.getInstacne._lockAnimation.animationName);
	}

	[Fact]
	public void Each_pad_moves_its_hero()
	{
		GameObject sdk = FirstScene.Sdk();
		GameSceneFixture.Load(1, 2);
		Engine.Step();
		// Both heroes are made at once, and the test waits up to 60 frames for the playing state
		// before it records their start positions.
		GameUpdate.getInstance.CreatePlayer(1, eHeroType.playerOne, true);
		GameUpdate.getInstance.CreatePlayer(2, eHeroType.playerTwo, true);
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 60));
		Transform one = BJGameTools.getInstance().getPlayerOne().transform;
		Transform two = BJGameTools.getInstance().getPlayerTwo().transform;
		Vector3 from1 = one.position, from2 = two.position;

		// a device whose locale writes a decimal comma still sends the stick with a point
		System.Globalization.CultureInfo locale = System.Globalization.CultureInfo.CurrentCulture;
		// The culture is switched only around the one send, and the finally block restores it, so
		// later tests keep the machine's own culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
		try
		{
			sdk.SendMessage("ReceiveAnyAxis", "0.6;-0.3;0;0;0");
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = locale;
		}
		// Key 21 from pad 1 must move only hero two: its x drops and its y stays as it was, while
		// the stick message moves hero one on both axes.
		sdk.SendMessage("ReceiveAnyDownKey", "21;1;0");
		Engine.Run(5);
		Assert.True(one.position.x > from1.x && one.position.y > from1.y);
		Assert.True(two.position.x < from2.x && two.position.y == from2.y);
	}
}
