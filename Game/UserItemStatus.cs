using System.Collections;

/// <summary>
/// 返回用户全部道具持有状态: UserOnlyItemStatus without the item id, asking getItemStatus.do; the
/// reply is handled by UserOnlyItemStatus.OnRequestUserStatus.
/// </summary>
public class UserItemStatus : UserOnlyItemStatus
{
	public UserItemStatus(UserItemManage userItemManage, string gameId, string channelId, string imei, string url)
		: base(userItemManage, gameId, channelId, imei, url, -1)
	{
	}

	public override void pushMessage()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("gameId", _gameId);
		hashtable.Add("channelId", _channelId);
		hashtable.Add("imei", _imei);
		BXHttpUtils.getInstance().UrlGet(_url, hashtable, OnRequestUserStatus);
	}
}
