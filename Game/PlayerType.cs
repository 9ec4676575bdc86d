//玩家类型
public enum PlayerType
{
	/// <summary>
	/// Zero-based here, unlike eHeroType, where playerOne is 1.
	/// </summary>
	player1,	//玩家1
	player2,	//玩家2
};
