public enum UpdateDirectionEnum
{
	/// <summary>
	/// NORMAL is last (2), so the default value is UpdateUP.
	/// </summary>
	UpdateUP,//更新往上,更新的背景在本地的上面。
	UpdateDOWN,//更新往下，更新的背景在本地的下面
	NORMAL,
}
