//方向角度类型
public enum eDirectionState
{
	/// <summary>
	/// normal is 0, so a default eDirectionState value is normal.
	/// </summary>
	normal,
	up,			//上45度
	down,		//下点45度
	left,		//左的45度
	right,
};
