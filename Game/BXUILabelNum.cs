using UnityEngine;

/// <summary>
/// 数字标签: a label that shows a number, such as the score on the HUD.
/// </summary>
public class BXUILabelNum : UILabel
{
	public void setNum(long value)
	{
		text = value + "";
	}
}
