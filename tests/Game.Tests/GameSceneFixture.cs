// Test helper: the game scene, which Unity would load with LoadManger.changeToGame after the fighter
// select page. Scenes/GameScene.json (a test fixture, read through Resources) holds what the scene
// holds for the jobs tested so far; add objects there as more jobs need them.
using UnityEngine;
using Xunit;

public static class GameSceneFixture
{
	/// <summary>
	/// Starts a run as the fighter select page does (planes, lives, scores; planeTwo -1 for one
	/// player) and builds the scene: Awake runs now, Start at the next frame.
	/// </summary>
	public static GameObject Load(int planeOne = 1, int planeTwo = -1, bool withMap = false)
	{
		StateManger state = StateManger.getInstance();
		state.SetIsOnePlayer(planeTwo == -1);
		GlobalData.isTwoPlayers = planeTwo != -1;
		state.SetPlayerOnePlaneId(planeOne);
		state.SetPlayerTwoPlaneId(planeTwo);
		state.InitCurrentPlayerItemData();
		foreach (eHeroType player in planeTwo == -1 ? new[] { eHeroType.playerOne } : new[] { eHeroType.playerOne, eHeroType.playerTwo })
		{
			state.GetCurrentPlayerItemData(player).lifeNum = StateManger.LifeMaxNum - 1;
			state.GetCurrentPlayerItemData(player).propBreakerNum = StateManger.BreakerMaxNum;
		}
		GameScoreManager.getInstance().InitCurrentEatPropData();
		GameScoreManager.getInstance().InitCurrentPlayerScoreData();
		GameObject scene = (GameObject)Resources.Load("Scenes/GameScene");
		scene.transform.Find("CreateMap").GetComponent<CreateMap>()._isEdit = !withMap;
		return (GameObject)Object.Instantiate(scene);
	}

	/// <summary>Goes on from the loading scene to the scene LoadManger asked for, as Loading does; the
	/// game scene is this fixture's, with the run's state as the last level left it.</summary>
	public static void LoadNextScene()
	{
		Engine.RegisterScene(LoadManger.GAME_SCENE, () => Object.Instantiate(Resources.Load("Scenes/GameScene")));
		Application.LoadLevel(LoadManger.getInstance().LoadName);
		Engine.Step();
	}

	/// <summary>Holds the key for one frame, then lets it go for one.</summary>
	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	/// <summary>
	/// Once the level plays, the level's last boss (a map's boss 2, which ends the level) comes in and
	/// takes player one's hits until it dies; runs the win until the victory page shows the scores.
	/// </summary>
	public static VictoryPage WinLevel()
	{
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 300));
		GameObject group = (GameObject)Object.Instantiate(Resources.Load("Level/Parts/bossGroup2"), new Vector3(0, StateManger.MAP_INITIAL_Y, 0), Quaternion.identity);
		EnemyNormalControl boss = group.transform.Find("boss").GetComponent<EnemyNormalControl>();
		Assert.True(Engine.RunUntil(() => boss.GetComponent<BossBase>().isInScene(), 300));
		Assert.True(Engine.RunUntil(() => { boss.Hurt(500, Buttle_Owner_Type.HERO_ONE); return boss.GetHP() <= 0; }, 300));
		Assert.True(Engine.RunUntil(() => GameObject.Find("Victory_Page(Clone)") != null, 600));
		VictoryPage page = VictoryPage.getInstacne;
		Assert.True(Engine.RunUntil(() => page.BXUILabelNumsP1.gameObject.activeSelf, 300));
		return page;
	}

	/// <summary>A copy of the prefab Resources/Prefabs/name at position.</summary>
	public static GameObject Spawn(string name, Vector3 position)
	{
		return (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + name), position, Quaternion.identity);
	}
}
