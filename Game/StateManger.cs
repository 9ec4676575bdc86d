using UnityEngine;

/// <summary>
/// 游戏全局状态: the session state that lives across scenes (players, planes, mode, difficulty,
/// launcher and wing levels, the change-plane and dialog flags, music and sound) and the game's
/// constants. Set in the menu and select scenes, read in the game scene.
/// </summary>
public class StateManger
{
	/// <summary>屏幕高度; activators wake at SCENE_HEIGHT/2 above the screen centre.</summary>
	public const float SCENE_HEIGHT = 1080;
	/// <summary>屏幕中心的y坐标 (the main camera's y).</summary>
	public const float MAP_INITIAL_Y = 2560;
	public const int LifeMaxNum = 3;
	public const int BreakerMaxNum = 2;
	/// <summary>免费版: the free build opens PayFreePage and the lock notice instead of the pay pages.</summary>
	public static bool isFreeVersions = false;

	private static StateManger instance;

	public static StateManger getInstance()
	{
		if (instance == null)
		{
			instance = new StateManger();
		}
		return instance;
	}

	public eGame_World_State GameState = eGame_World_State.begin;
	public int PlayOneLauncherLevel;
	public int PlayTwoLauncherLevel;
	public ePropWingPlaneType HeroOneWinPlaneType = ePropWingPlaneType.normal;
	public ePropWingPlaneType HeroTwoWinPlaneType = ePropWingPlaneType.normal;

	private bool isOnePlayer = true;
	private int playerOnePlaneId = 1;
	private int playerTwoPlaneId = 2;
	private eGameMode gameMode = eGameMode.normal;
	private eDifficultyModeState difficultyModeState = eDifficultyModeState.easy;
	private bool isChangePlaneOver = true;
	private bool isDialoging;
	private bool audioOpen;
	private bool soundOpen;
	private CurrentPlayerItemData playerOneItemData;
	private CurrentPlayerItemData playerTwoItemData;

	private StateManger()
	{
		// 音乐音效开关保存在PlayerPrefs中, 0为开
		audioOpen = PlayerPrefs.GetInt("MUSIC_KEY_OPEN") == 0;
		soundOpen = PlayerPrefs.GetInt("SOUND_KEY_OPEN") == 0;
	}

	public bool GetIsOnePlayer()
	{
		return isOnePlayer;
	}

	public void SetIsOnePlayer(bool value)
	{
		isOnePlayer = value;
	}

	public int GetPlayerOnePlaneId()
	{
		return playerOnePlaneId;
	}

	public void SetPlayerOnePlaneId(int id)
	{
		playerOnePlaneId = id;
	}

	public int GetPlayerTwoPlaneId()
	{
		return playerTwoPlaneId;
	}

	public void SetPlayerTwoPlaneId(int id)
	{
		playerTwoPlaneId = id;
	}

	public eGameMode GetGameMode()
	{
		return gameMode;
	}

	public void SetGameMode(eGameMode mode)
	{
		gameMode = mode;
	}

	public eDifficultyModeState getDifficultyModeState()
	{
		return difficultyModeState;
	}

	public void setDifficultyModeState(eDifficultyModeState state)
	{
		difficultyModeState = state;
	}

	public bool GetIsChangePlaneOver()
	{
		return isChangePlaneOver;
	}

	public void SetIsChangePlaneOver(bool value)
	{
		isChangePlaneOver = value;
	}

	public bool GetIsDialoging()
	{
		return isDialoging;
	}

	public void SetIsDialoging(bool value)
	{
		isDialoging = value;
	}

	public bool isAudioOpen()
	{
		return audioOpen;
	}

	public void setAudioOpen(bool value)
	{
		audioOpen = value;
	}

	public bool isSoundOpen()
	{
		return soundOpen;
	}

	public void setSoundOpen(bool value)
	{
		soundOpen = value;
	}

	/// <summary>
	/// Fresh lives and breakers for both players at the start of a run.
	/// </summary>
	public void InitCurrentPlayerItemData()
	{
		playerOneItemData = new CurrentPlayerItemData();
		playerTwoItemData = new CurrentPlayerItemData();
	}

	/// <summary>
	/// Null until InitCurrentPlayerItemData has run.
	/// </summary>
	public CurrentPlayerItemData GetCurrentPlayerItemData(eHeroType heroType)
	{
		return heroType == eHeroType.playerOne ? playerOneItemData : playerTwoItemData;
	}

	/// <summary>
	/// 关卡信息, for the statistics: game mode, difficulty and level number.
	/// </summary>
	public string getGameLevelDataToString()
	{
		return gameMode + "_" + difficultyModeState + "_" + GameMapManager.getInstance().GetCurrentLevelIndex();
	}
}
