//游戏难度状态
public enum eDifficultyModeState
{
	/// <summary>
	/// Values are set explicitly from 1 to 3, so 0 names no member.
	/// </summary>
	easy = 1,
	normall = 2,   //普通
	hard = 3,
}
