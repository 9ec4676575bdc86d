using UnityEngine;
using System.Collections;
using BestHTTP;
using LitJson;
/// <summary>
/// User only item status.
/// </summary>
public class UserOnlyItemStatus : UserMessageBase
{
    private int _itemId;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserOnlyItemStatus"/> class.
    /// </summary>
    /// <param name='userItemManage'>
    /// User item manage.
    /// </param>
    /// <param name='gameId'>
    /// Game identifier.
    /// </param>
    /// <param name='channelId'>
    /// Channel identifier.
    /// </param>
    /// <param name='imei'>
    /// Imei.
    /// </param>
    /// <param name='url'>
    /// URL.
    /// </param>
    /// <param name='itemId'>
    /// Item identifier.
    /// </param>
    public UserOnlyItemStatus(UserItemManage userItemManage, string gameId, string channelId, string imei, string url, int itemId)
    {
        this._itemId = itemId;

        base._userItemManage = userItemManage;
        base._gameId = gameId;
        base._channelId = channelId;
        base._imei = imei;
        base._url = url;
    }
	
	/// <summary>
	/// Gets the user item status.
	/// </summary>
	public void getUserItemStatus ()
	{
        //返回用户物品持有状态
        Hashtable hashtable = new Hashtable();
		hashtable.Add("gameId", _gameId);
		hashtable.Add("channelId", _channelId);
		hashtable.Add("imei", _imei);
        hashtable.Add("itemId", _itemId);
        BXHttpUtils.getInstance().UrlGet(_url, hashtable, OnRequestUserStatus);
	}
	
	/// <summary>
	/// Raises the request user status event.
	/// </summary>
	/// <param name='request'>
	/// Request.
	/// </param>
	/// <param name='response'>
	/// Response.
	/// </param>
    public void OnRequestUserStatus(HTTPRequest request, HTTPResponse response)
    {
        // callUserStatus runs only for a non-empty body other than "0". Every other outcome just
        // logs or returns.
        if (request.Exception != null)
        {
            Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
            return;
        }
        if (response.DataAsText.Equals(string.Empty))
        {
            return;
        }
        // A "0" reply is treated as finished with nothing to map, so it never reaches the JSON
        // parser.
        if (response.DataAsText.Equals("0"))
        {
            Debug.Log("测试 Request Finished!");
            return;
        }
        // Any other body must be JSON that maps onto UserItems.
        JsonReader reader = new JsonReader(response.DataAsText);
        UserItems userItems = JsonMapper.ToObject<UserItems>(reader);
        _userItemManage.callUserStatus(userItems);
    }
}
