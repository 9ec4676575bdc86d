//敌机种类
public enum eEnemyType
{
	/// <summary>
	/// Values rise from small at 0 to boss at 3, in declaration order.
	/// </summary>
	small,
	middle,
	large,
	boss,
};
