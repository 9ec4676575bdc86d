//玩家结构体
public struct PersonRankStruct
{
    public int ID;
    /// <summary>
    /// playerName is an int, not text, like every other field here.
    /// </summary>
    public int playerName;
	public int gameModel;
	public int playerScore;
    public int playerCur;
};
