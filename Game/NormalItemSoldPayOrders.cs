using UnityEngine;
using System.Collections;
using BestHTTP;
using LitJson;
/// <summary>
/// A normal item sold pay orders.
/// </summary>
public class NormalItemSoldPayOrders : UserMessageBase
{
    /// <summary>
    /// The item name is not sent in the query. It is kept here and copied onto the parsed reply.
    /// </summary>
    private int _price;
    private string _itemId;
    private string _itemTime;
    private string _itemName;
    private string _method = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="NormalItemSoldPayOrders"/> class.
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
    /// <param name='itemName'>
    /// Item name.
    /// </param>
    /// <param name='itemId'>
    /// Item identifier.
    /// </param>
    /// <param name='price'>
    /// Price.
    /// </param>
    public NormalItemSoldPayOrders(string method, UserItemManage userItemManage, string gameId, string channelId, string imei, string url,string itemName, string itemId, int price, string time)
    {
        this._price = price;
        this._itemId = itemId;
        this._itemTime = time;
        this._itemName = itemName;
        this._method = method;
        base._userItemManage = userItemManage;
        base._gameId = gameId;
        base._channelId = channelId;
        base._imei = imei;
        base._url = url;
    }
	
	/// <summary>
	/// Pushs the message.
	/// </summary>
	public override void pushMessage ()
	{
        Hashtable hashtable = new Hashtable();
		hashtable.Add("gameId", _gameId);
		hashtable.Add("channelId", _channelId);
		hashtable.Add("imei", _imei);
        hashtable.Add("method", _method);

        // The query carries the item id, price and time. The caller gets the name and price back
        // from this object, not from the server.
        hashtable.Add("itemId", _itemId);
        hashtable.Add("price", _price);
        hashtable.Add("itemTime", _itemTime);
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
        if (request.Exception != null)
		{
            // A transport exception and an empty body both end in callGetPayOrderInfoError, so the
            // caller sees a single failure path.
            _userItemManage.callGetPayOrderInfoError();

			Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
			return;
		}
		if (response.DataAsText.Equals(string.Empty))
		{
            _userItemManage.callGetPayOrderInfoError();
			return;
		}
        JsonReader reader = new JsonReader(response.DataAsText);
        ItemSoldPayOrdersData ispData = JsonMapper.ToObject<ItemSoldPayOrdersData>(reader);
        // These three fields are set after parsing, so they override whatever the reply held for
        // them.
        ispData.ItemId = _itemId;
        ispData.ItemName = _itemName;
        ispData.Price = _price;
        _userItemManage.callNormalSoldPlayOrder(ispData);
    }
}
