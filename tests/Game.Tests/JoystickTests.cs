// Jobs 2 and 3: the SDK object of the first scene (as Host/Program.cs builds it) starts the pads and
// the statistics, and the Android key and stick messages sent to it drive the menus and the heroes.
using UnityEngine;
using Xunit;

public class JoystickTests : MenuWorld
{
	static GameObject Sdk()
	{
		GameObject sdk = Make("BXSDK");
		sdk.SetActive(false);
		sdk.AddComponent<DontDestroyOnLoad>();
		sdk.AddComponent<BXJoystickBinding>();
		BXSDK statistics = sdk.AddComponent<BXSDK>();
		statistics.gameId = 1;
		statistics.chanelId = "Xiaomi";
		sdk.AddComponent<BXUmSDK>();
		sdk.SetActive(true);
		return sdk;
	}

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
		PlayerPrefs.SetString("channelId", "Xiaomi");
		PlayerPrefs.SetString("umKey", "key1");
		GameObject sdk = Sdk();
		Engine.Run(2);
		Assert.NotNull(BXJoystick.getPlayerById(BXJoystick.PLAYER_2));
		Assert.Null(BXJoystick.getPlayerById(BXJoystick.PLAYER_3));
		Assert.Equal(new[] { "Init(key1,Xiaomi)" }, BXUmGameSdk.Instance.Calls);
		Assert.Empty(BXStatisticsManage.getInstance().Calls);

		sdk.SendMessage("ActivityInit", "860000000000001");
		Engine.Run(2);

		BXStatisticsManage statistics = BXStatisticsManage.getInstance();
		Assert.Equal(new[] { "init()" }, statistics.Calls);
		Assert.Equal("1", statistics.GameId);
		Assert.Equal("Xiaomi", statistics.ChannelId);
		Assert.Equal("860000000000001", statistics.Imei);
	}

	[Fact]
	public void Pads_drive_the_menu_one_step_per_push()
	{
		GameObject sdk = Sdk();
		LoadMenu();

		sdk.SendMessage("ReceiveAnyAxis", "0;-1;1;0;0");
		Engine.Run(10);
		sdk.SendMessage("ReceiveAnyAxis", "0;0;1;0;0");
		Pad(sdk, 66);
		Assert.True(about.gameObject.activeSelf);
		Pad(sdk, 4, 1);
		Assert.True(menu.gameObject.activeSelf);

		Pad(sdk, 20, 1);
		Pad(sdk, 96);
		Assert.Equal("jiesuo01", LockDialogPage.getInstacne._lockAnimation.animationName);
	}

	[Fact]
	public void The_stick_moves_the_hero()
	{
		GameObject sdk = Sdk();
		GameSceneFixture.Load();
		Engine.Step();
		GameUpdate.getInstance.CreatePlayer(1, eHeroType.playerOne, true);
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 60));
		Transform hero = BJGameTools.getInstance().getPlayerOne().transform;
		Vector3 from = hero.position;

		sdk.SendMessage("ReceiveAnyAxis", "0.6;-0.3;0;0;0");
		Engine.Run(5);
		Assert.True(hero.position.x > from.x && hero.position.y > from.y);
	}
}
