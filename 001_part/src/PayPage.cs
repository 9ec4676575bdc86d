using UnityEngine;

/// <summary>
/// 买活界面: offers a revive when the last life is lost: the first-pay revive (or, once that is
/// owned, the plain revive, the button's second look), the week card and the month card. The order
/// goes through UserItemManage, which locks this page's keys while it is pending and closes the page
/// when the pay callback says paid. BACK gives up: the game over page.
/// </summary>
public class PayPage : UIBase<PayPage>
{
	public PayRMBbut[] PayButtons;

	private string[] itemNames = { UserItemManage.ITEM_NAME_FIRST_PAY, UserItemManage.ITEM_NAME_WEEK_CARD, UserItemManage.ITEM_NAME_MONTH_CARD };

	private int selectIndex;

	private bool keylock = false;

	private static PayPage _instance;
	public static PayPage getInstacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject _prefab = Resources.Load("gameUIPrefab/Pay_Page") as GameObject;
				GameObject Management = Instantiate(_prefab) as GameObject;
				_instance = Management.GetComponent<PayPage>();
			}
			return _instance;
		}
	}

	public void openPage()
	{
		UserItemManage.getInstance().BaseFunction = this;
		keylock = false;
		selectIndex = 0;

		bool isFirst = UserItemManage.getInstance().isFirstRevive();
		itemNames[0] = isFirst ? UserItemManage.ITEM_NAME_FIRST_PAY : UserItemManage.ITEM_NAME_RELIVE;
		PayButtons[0].setShowBut2(!isFirst);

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
			GameLogicManager.getInstance.openGameOverPage();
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
