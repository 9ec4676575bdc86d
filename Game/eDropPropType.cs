//掉落道具类型
public enum eDropPropType
{
	/// <summary>
	/// The order differs from ePropsType, so the numbers of the two enums do not line up.
	/// </summary>
	money,
	add_power,
	life,
	shield,
	wingPlane,
    breaker
}
