//道具类型
public enum ePropsType
{
	/// <summary>
	/// Same-named members differ in number from eDropPropType, e.g. shield is 0 here and 3 there.
	/// </summary>
	shield,//保护罩
	power,//强大炮弹
	breaker,//破坏者
	wing_plane,//僚机
	life//血包
};
