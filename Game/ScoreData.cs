using UnityEngine;

/// <summary>
/// One player's score and counters for the run; all fields start at zero.
/// </summary>
public class ScoreData
{
	public int currentLevelScore;
	public int killSmallEnemyNum;
	public int killMiddleEnemyNum;
	public int killLargerEnemyNum;
	public int killBossEnemyNum;
	public int eatGameMoneyNum;
}
