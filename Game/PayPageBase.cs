using UnityEngine;

/// <summary>
/// 购买界面: a column of PayRMBbut buttons, one item each. UP/DOWN choose, ENTER orders the chosen
/// item through UserItemManage, which locks this page's keys while the order is pending and closes
/// the page when the pay callback says paid; BACK gives up.
/// </summary>
public abstract class PayPageBase<T> : UIBase<T> where T : Component, IUIBase<T>
{
	public PayRMBbut[] PayButtons;

	protected string[] itemNames;

	private int selectIndex;

	private bool keylock = false;

	public virtual void openPage()
	{
		UserItemManage.getInstance().BaseFunction = this;
		keylock = false;
		selectIndex = 0;
		disPlayButton();
	}

	public override void LockKeyAction()
	{
		keylock = true;
	}

	public override void UnLockKeyAction()
	{
		keylock = false;
	}

	/// <summary>
	/// 放弃购买: closes the page.
	/// </summary>
	protected virtual void giveUp()
	{
		Close();
	}

	void Update()
	{
		if (keylock)
		{
			return;
		}

		if (GlobalJoystick.GetInstance().isHandSetUP() && selectIndex > 0)
		{
			selectIndex--;
			disPlayButton();
		}

		if (GlobalJoystick.GetInstance().isHandSetDOWN() && selectIndex < PayButtons.Length - 1)
		{
			selectIndex++;
			disPlayButton();
		}

		if (GlobalJoystick.GetInstance().isHandSetENTER())
		{
			UserItemManage.getInstance().getSoldPayOrdersInfo(itemNames[selectIndex]);
			return;
		}

		if (GlobalJoystick.GetInstance().isHandSetBACK())
		{
			keylock = true;
			giveUp();
		}
	}

	void disPlayButton()
	{
		for (int i = 0; i < PayButtons.Length; i++)
		{
			if (i == selectIndex)
			{
				PayButtons[i].showBut();
			}
			else
			{
				PayButtons[i].hideBut();
			}
		}
	}
}
