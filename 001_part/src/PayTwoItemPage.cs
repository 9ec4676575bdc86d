using UnityEngine;

/// <summary>
/// 购买战机界面: offers the locked third plane on the fighter select page, alone or with the month
/// card. While it is open GlobalData.isLockSePlane holds the select page's input. The order goes
/// through UserItemManage, which locks the keys while it is pending and closes the page when paid;
/// BACK closes it.
/// </summary>
public class PayTwoItemPage : UIBase<PayTwoItemPage>
{
	public PayRMBbut[] PayButtons;

	private string[] itemNames = { UserItemManage.ITEM_NAME_PLANE, UserItemManage.ITEM_NAME_MONTHCARDANDPLANE };

	private int selectIndex;

	private bool keylock = false;

	private static PayTwoItemPage _instance;
	public static PayTwoItemPage getInstacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject _prefab = Resources.Load("gameUIPrefab/Pay_Two_Item_Page") as GameObject;
				GameObject Management = Instantiate(_prefab) as GameObject;
				_instance = Management.GetComponent<PayTwoItemPage>();
			}
			return _instance;
		}
	}

	public void openPage()
	{
		UserItemManage.getInstance().BaseFunction = this;
		GlobalData.isLockSePlane = true;
		keylock = false;
		selectIndex = 0;
		disPlayButton();
	}

	public override void Close()
	{
		GlobalData.isLockSePlane = false;
		base.Close();
	}

	public override void LockKeyAction()
	{
		keylock = true;
	}

	public override void UnLockKeyAction()
	{
		keylock = false;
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
			Close();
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
