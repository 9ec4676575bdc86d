using UnityEngine;

/// <summary>
/// 关卡管理: the current level number (1-based) and the progress that GameOverEffectManager.saveGameData
/// keeps in PlayerPrefs ("level"+n = 1 once level n is cleared, "DifficultyModeHard" once normal is
/// cleared).
/// </summary>
public class GameMapManager
{
	private const int LEVEL_MAX = 6;

	private static GameMapManager instance;

	public static GameMapManager getInstance()
	{
		if (instance == null)
		{
			instance = new GameMapManager();
		}
		return instance;
	}

	private int currentLevelIndex = 1;

	public int GetCurrentLevelIndex()
	{
		return currentLevelIndex;
	}

	public void SetCurrentLevelIndex(int index)
	{
		currentLevelIndex = index;
	}

	public int getLevelMax()
	{
		return LEVEL_MAX;
	}

	/// <summary>
	/// How many levels are reached: the first, and each one after a cleared level.
	/// </summary>
	public int getCurrentLevelMax()
	{
		int count = 1;
		while (count < LEVEL_MAX && PlayerPrefs.GetInt("level" + count) == 1)
		{
			count++;
		}
		return count;
	}

	public static bool isHardModeOpen()
	{
		return PlayerPrefs.GetInt("DifficultyModeHard") == 1;
	}
}
