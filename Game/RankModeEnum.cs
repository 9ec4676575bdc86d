/// <summary>
/// Two rank modes, numbered in order: JvQing is 0 and Boss is 1.
/// </summary>
public enum RankModeEnum
{
	JvQing,
	Boss,
}
