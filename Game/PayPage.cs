using UnityEngine;

/// <summary>
/// 买活界面: offers a revive when the last life is lost: the first-pay revive (or, once that is
/// owned, the plain revive, the button's second look), the week card and the month card. BACK gives
/// up: the game over page.
/// </summary>
public class PayPage : PayPageBase<PayPage>
{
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

	public override void openPage()
	{
		bool isFirst = UserItemManage.getInstance().isFirstRevive();
		itemNames = new string[] { isFirst ? UserItemManage.ITEM_NAME_FIRST_PAY : UserItemManage.ITEM_NAME_RELIVE, UserItemManage.ITEM_NAME_WEEK_CARD, UserItemManage.ITEM_NAME_MONTH_CARD };
		PayButtons[0].setShowBut2(!isFirst);
		base.openPage();
	}

	protected override void giveUp()
	{
		Close();
		GameLogicManager.getInstance.openGameOverPage();
	}
}
