using UnityEngine;

/// <summary>
/// 分数管理: each player's ScoreData and EatPropData for the run. Both are null until the select page
/// starts a run with the Init methods; the score then adds up across the run's levels.
/// </summary>
public class GameScoreManager
{
	private static GameScoreManager instance;

	public static GameScoreManager getInstance()
	{
		if (instance == null)
		{
			instance = new GameScoreManager();
		}
		return instance;
	}

	private ScoreData playerOneScore;
	private ScoreData playerTwoScore;
	private EatPropData playerOneEatProp;
	private EatPropData playerTwoEatProp;

	public void InitCurrentPlayerScoreData()
	{
		playerOneScore = new ScoreData();
		playerTwoScore = new ScoreData();
	}

	public void InitCurrentEatPropData()
	{
		playerOneEatProp = new EatPropData();
		playerTwoEatProp = new EatPropData();
	}

	public ScoreData GetCurrentScoreData(eHeroType heroType)
	{
		return heroType == eHeroType.playerOne ? playerOneScore : playerTwoScore;
	}

	public EatPropData GetCurrentEatPropData(eHeroType heroType)
	{
		return heroType == eHeroType.playerOne ? playerOneEatProp : playerTwoEatProp;
	}

	public int getPlayTotalScore(eHeroType heroType)
	{
		ScoreData data = GetCurrentScoreData(heroType);
		return data == null ? 0 : data.currentLevelScore;
	}
}
