using UnityEngine;

/// <summary>
/// 免费版买活界面: the free build's continue page, offering only the plain revive. BACK gives up: the
/// game over page.
/// </summary>
public class PayFreePage : PayPageBase<PayFreePage>
{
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

	public override void openPage()
	{
		itemNames = new string[] { UserItemManage.ITEM_NAME_RELIVE };
		base.openPage();
	}

	protected override void giveUp()
	{
		Close();
		GameLogicManager.getInstance.openGameOverPage();
	}
}
