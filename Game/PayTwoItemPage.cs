using UnityEngine;

/// <summary>
/// 购买战机界面: offers the locked third plane on the fighter select page, alone or with the month
/// card. While it is open GlobalData.isLockSePlane holds the select page's input; BACK closes it.
/// </summary>
public class PayTwoItemPage : PayPageBase<PayTwoItemPage>
{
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

	public override void openPage()
	{
		itemNames = new string[] { UserItemManage.ITEM_NAME_PLANE, UserItemManage.ITEM_NAME_MONTHCARDANDPLANE };
		GlobalData.isLockSePlane = true;
		base.openPage();
	}

	public override void Close()
	{
		GlobalData.isLockSePlane = false;
		base.Close();
	}
}
