using UnityEngine;

/// <summary>
/// 设置界面的按钮: a UIMode button (selected or not) with an on/off icon for music or sound.
/// </summary>
public class ButtonModel : UIMode
{
	public UISprite IconOnSprite;
	public UISprite IconOffSprite;

	public void iconOn()
	{
		this.IconOnSprite.gameObject.SetActive(true);
		this.IconOffSprite.gameObject.SetActive(false);
	}

	public void iconOff()
	{
		this.IconOnSprite.gameObject.SetActive(false);
		this.IconOffSprite.gameObject.SetActive(true);
	}
}
