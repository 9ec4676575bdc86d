//游戏模式
public enum eGameMode
{
	/// <summary>
	/// normal is 0 and the default; endless is 2, boss is 3.
	/// </summary>
	normal,
	story,
	endless,	//无限模式
	boss,	//boss战
};
