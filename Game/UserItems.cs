using System.Collections.Generic;

/// <summary>
/// 玩家持有的道具 (the server's item status reply, mapped by LitJson: {"items":[{"itemId":"0","status":1,"end_time":-1}]}).
/// </summary>
public class UserItems
{
	public List<itemData> items = new List<itemData>();

	/// <summary>
	/// The item with this id; an item whose itemId is string.Empty when there is none.
	/// </summary>
	public itemData getItemDataById(string id)
	{
		foreach (itemData data in items)
		{
			if (data.itemId == id)
			{
				return data;
			}
		}
		itemData none = new itemData();
		none.itemId = string.Empty;
		return none;
	}

	/// <summary>
	/// Adds the item, or replaces the one with the same itemId (a card bought again).
	/// </summary>
	public void addItemData(itemData data)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].itemId == data.itemId)
			{
				items[i] = data;
				return;
			}
		}
		items.Add(data);
	}
}
