using UnityEngine;

/// <summary>
/// 免费版买活界面: the free build's continue page, offering only the plain revive. As on PayPage, the
/// order goes through UserItemManage, which locks the keys while it is pending and closes the page
/// when paid; BACK gives up: the game over page.
/// </summary>
public class PayFreePage : UIBase<PayFreePage>
{
	public PayRMBbut ReliveButton;

	private bool keylock = false;

	private static PayFreePage _instance;
	public static PayFreePage getInstacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject _prefab = Resources.Load("gameUIPrefab/Pay_Free_Page") as GameObject;
				GameObject Management = Instantiate(_prefab) as GameObject;
				_instance = Management.GetComponent<PayFreePage>();
			}
			return _instance;
		}
	}

	public void openPage()
	{
		UserItemManage.getInstance().BaseFunction = this;
		keylock = false;
		ReliveButton.showBut();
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

		if (GlobalJoystick.GetInstance().isHandSetENTER())
		{
			UserItemManage.getInstance().getSoldPayOrdersInfo(UserItemManage.ITEM_NAME_RELIVE);
			return;
		}

		if (GlobalJoystick.GetInstance().isHandSetBACK())
		{
			keylock = true;
			Close();
			GameLogicManager.getInstance.openGameOverPage();
		}
	}
}
