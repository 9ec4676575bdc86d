//玩家飞机种类
public enum hero_plane_type
{
	/// <summary>
	/// Values are set explicitly to 1 and 2; 0, the default, names no plane type.
	/// </summary>
	plane_one=1,//飞机类型一
	plane_two=2//飞机类型二
}
