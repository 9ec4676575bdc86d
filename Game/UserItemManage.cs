/*
 * Manages paid in-game items. It keeps the player's owned items and asks the order server for a
 * payment order by item and channel. It hands that order to BxPay and, on the payment callback,
 * grants the item and reports the result. A lazily created singleton carries state between these
 * asynchronous steps: the order number, item name, id and price stored when the order arrives are
 * the values callPayBack later uses.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using BestHTTP;

public class UserItemManage
{
	#region 计费相关
	//渠道Id
	private const string CHANNELID_NAME_ALI = "Ali";
	private const string CHANNELID_NAME_XIAOMI = "Xiaomi";
	private const string CHANNELID_NAME_LESHI = "Leshi";
	private const string CHANNELID_NAME_KUKAI = "Kukai";
	private const string CHANNELID_NAME_AIYOUXI = "Aiyouxi";
	
	/// <summary>
	/// addItem and getSoldPayOrdersInfo compare against these exact strings, so an unknown name is
	/// ignored.
	/// </summary>
	public const string ITEM_NAME_FIRST_PAY = "firstpay";
	public const string ITEM_NAME_RELIVE ="relive";
	public const string ITEM_NAME_WEEK_CARD = "weekCard";
	public const string ITEM_NAME_MONTH_CARD = "monthCard"; 
	public const string ITEM_NAME_MONTHCARDANDPLANE = "monthCardAndPlane";
	public const string ITEM_NAME_PLANE = "plane";
	//道具URL
	public const string URL_USER_ITEM_STATUS = "http://www.gamestore.example:8080/game_data/interfaces/getItemStatus.do";
	public const string URL_USER_ITEM_ONLY_STATUS = "http://www.gamestore.example:8080/game_data/interfaces/getItemTime.do";	
	public const string URL_USER_ITEM_PAYORDER = "http://www.gamestore.example:8080/game_data/interfaces/getItemSoldPayOrderInfo.do";
	public const string URL_USER_ITEM_PAYRESULT = "http://www.gamestore.example:8080/game_data/interfaces/reportPayResult.do";
	
	//道具ID
	private const string ITEM_ID_UNLOCKHERO3 = "0";//解锁英雄3
	private const string ITEM_ID_MONTHCARD = "1";//月卡
	private const string ITEM_ID_FIRST_REVIVE = "2";//首次复活
	private const string ITEM_ID_REVIVE = "3";//复活战机
	//成员变量
    private string _gameId = string.Empty;
    private string _channelId = string.Empty;
    private string _imei = string.Empty;
	private string _gdOrderNo = string.Empty;
	private string _partnerOrderNo = string.Empty;//侧方生成的订单ID
	private string _partnerBuyerId = string.Empty;//购买支付用户官方ID
	/// <summary>
	/// These hold only the latest order; a second order arriving before the first payment callback
	/// overwrites them.
	/// </summary>
	private string _curPayItemName = string.Empty;//当前支付的商品
	private string _curItemId = string.Empty;//当前支付的商品
	private int _curPayItemPrice = 0;//当前支付的商品
	private UIBaseFunction _baseFunction;
	private UserItems _userItems;
	//复活时间
	private DateTime _reviveTime = System.DateTime.Now;
	private static UserItemManage _instrance;
	/// <summary>
	/// The constructor copies game id, channel id and imei once, so later changes in
	/// BXStatisticsManage are not picked up here.
	/// </summary>
	public static UserItemManage getInstance()
	{
		if(_instrance==null)
		{
			_instrance = new UserItemManage();
		}
		return _instrance;
	}
	private UserItemManage()
	{
		//读取游戏数据
		this._gameId = BXStatisticsManage.getInstance().GameId;
        this._channelId = BXStatisticsManage.getInstance().ChannelId;
        this._imei = BXStatisticsManage.getInstance().Imei;
	}
	/// <summary>
	/// Lock, unlock and close do nothing until a UI function is assigned here.
	/// </summary>
	public UIBaseFunction BaseFunction
	{
		get{return this._baseFunction;}set{this._baseFunction = value;}
	}
	/// <summary>
	/// 是否解锁英雄3
	/// </summary>
	/// <returns><c>true</c> if this instance is unlock hero3; otherwise, <c>false</c>.</returns>
	public bool getIsUnLockHero03()
	{
		if(_userItems==null)
			return false;

		// Owned only when the entry for id "0" (ITEM_ID_UNLOCKHERO3) has a non-empty itemId; with
		// no item list yet, the hero counts as locked.
		if(_userItems.getItemDataById("0").itemId.Equals(string.Empty)){
			return false;
		}else{
			return true;
		}
	}
	/// <summary>
	/// 是否是买活第一次出现面板
	/// </summary>
	/// <returns><c>true</c> if this instance is first revive; otherwise, <c>false</c>.</returns>
	public bool isFirstRevive()
	{
		// The CHANNELID_NAME_AIYOUXI channel never gets the first-revive offer; elsewhere it shows
		// until an id "2" entry exists, including before any item list loads.
		if(BXStatisticsManage.getInstance().ChannelId.Equals(CHANNELID_NAME_AIYOUXI))
		{
			return false;
		}
		if(_userItems==null)
			return true;
		//首次购买道具
		if(_userItems.getItemDataById("2").itemId.Equals(string.Empty)){
			return true;
		}else{
			return false;
		}
	}
	public bool isInfiniteReviveTime()
	{
		if(this._userItems==null)
			return false;

		itemData data = _userItems.getItemDataById("1");//复活时间
		if(data.itemId.Equals(string.Empty)) {			
			return false;
		}else{
			// Remaining minutes are end_time minus whole minutes since _reviveTime: a week card
			// (10080) checked 100.7 minutes later gives 10080 − 100 = 9980, so reviving stays
			// unlimited; exactly zero still counts.
			double tt = BXStatisticsManage.ExecDateDiffMinutes(_reviveTime,System.DateTime.Now);
			int ii = data.end_time - (int)tt;
			if(ii>=0){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 锁定键盘
	/// </summary>
	public void lockUIKeyAction(){
		if(this._baseFunction)
			this._baseFunction.LockKeyAction();
	}
	/// <summary>
	/// 解锁键盘
	/// </summary>
	public void unLockUIKeyAction(){
		if(this._baseFunction)
			this._baseFunction.UnLockKeyAction();
	}
	/// <summary>
	/// 关闭本UI
	/// </summary>
	public void CloseUIFunction(){
		if(this._baseFunction)
			this._baseFunction.Close();
	}

	/// <summary>
	/// 道具付费通知
	/// </summary>
	/// <param name="itemId">Item identifier.</param>
	public void addItem(string itemId)
	{
		// Created on demand so a purchase is recorded even before the server list arrives;
		// callUserStatus later replaces the whole list.
		if(this._userItems==null){
			this._userItems = new UserItems();
		}
		if(ITEM_NAME_FIRST_PAY.Equals(itemId))
		{
			itemData data = new itemData();
			data.itemId = ITEM_ID_FIRST_REVIVE;
			data.status = 1;
			// Only id "1" entries have end_time compared with elapsed time, so this value is never
			// used as a duration.
			data.end_time = -1;//道具过期时间,单位分钟
			Debug.Log("计费 ITEM_NAME_FIRST_PAY");
			this._userItems.addItemData(data);
			revateLogic();
		}else if(ITEM_NAME_RELIVE.Equals(itemId))
		{
			// A plain revive adds no item, only the extra life.
			revateLogic();
		}else if(ITEM_NAME_WEEK_CARD.Equals(itemId))
		{
			itemData data = new itemData();
			data.itemId = ITEM_ID_MONTHCARD;
			data.status = 1;
			// 60*24*7 = 10080 minutes, the same time string sent when ordering; resetting
			// _reviveTime starts the count now.
			data.end_time = 60*24*7;//道具过期时间,单位分钟;一周
			this._reviveTime = System.DateTime.Now;
			this._userItems.addItemData(data);
			revateLogic();
		}else if(ITEM_NAME_MONTH_CARD.Equals(itemId))
		{
			itemData data = new itemData();
			data.itemId = ITEM_ID_MONTHCARD;
			data.status = 1;
			data.end_time = 60*24*30;//道具过期时间,单位分钟;一月
			this._reviveTime = System.DateTime.Now;
			this._userItems.addItemData(data);
			revateLogic();
		}else if(ITEM_NAME_MONTHCARDANDPLANE.Equals(itemId))
		{
			itemData data = new itemData();
			data.itemId = ITEM_ID_MONTHCARD;
			data.status = 1;
			data.end_time = 60*24*30;//道具过期时间,单位分钟;一月
			this._reviveTime = System.DateTime.Now;
			this._userItems.addItemData(data);

			// The bundle adds two entries but grants the life only once.
			itemData data1 = new itemData();
			data1.itemId = ITEM_ID_UNLOCKHERO3;
			data1.status = 1;
			data1.end_time = -1;//道具过期时间,单位分钟
			this._userItems.addItemData(data1);
			revateLogic();
		}else if(ITEM_NAME_PLANE.Equals(itemId))
		{
			itemData data = new itemData();
			data.itemId = ITEM_ID_UNLOCKHERO3;
			data.status = 1;
			data.end_time = -1;
			// The plane unlock skips revateLogic, so no life is added.
			this._userItems.addItemData(data);
            
		}
	}
	/// <summary>
	/// 关闭当前UI
	/// </summary>
	public void closeCurUi(){
	}

	/// <summary>
	/// 后续增加游戏逻辑操作        
	/// </summary>
	private void revateLogic(){
        Debug.Log("计费 revateLogic0");
        // The implicit bool test skips adding a life when no GameLogicManager instance exists.
        if(GameLogicManager.getInstance){
            Debug.Log("计费 revateLogic1");
            GameLogicManager.getInstance.addLife(true);
        }
	}
	/// <summary>
	/// 返回用户道具情况
	/// </summary>
	public void getUserItemStatus()
	{
		
		UserItemStatus userItemStatus = new UserItemStatus(this,_gameId,_channelId,_imei,URL_USER_ITEM_STATUS);
		userItemStatus.pushMessage();
	}
	/// <summary>
	/// Replacing the list also restarts the timer, so a fetched end_time is read as minutes
	/// remaining from now.
	/// </summary>
	public void callUserStatus(UserItems items)
	{
		this._userItems = items;
		this._reviveTime = System.DateTime.Now;
	}
	/// <summary>
	/// 获取用户订单信息
	/// </summary>
	/// <param name="itemName">Item name.</param>
	public void getSoldPayOrdersInfo(string itemName)
	{
		// Maps a name to id, price and time string, e.g. monthCardAndPlane sends ids "1,0", price
		// 2000, times "43200,0", one time per id. Unknown names return before any request or lock.
		string itemId = string.Empty;
		int price = 0;
		string time = "0";
		switch(itemName)
		{
		case ITEM_NAME_FIRST_PAY:itemId = ITEM_ID_FIRST_REVIVE;price = 1;break;
		case ITEM_NAME_RELIVE:itemId = ITEM_ID_REVIVE;price = 200;break;
		case ITEM_NAME_WEEK_CARD:itemId = ITEM_ID_MONTHCARD;price = 700;time = "10080";break;
		case ITEM_NAME_MONTH_CARD:itemId = ITEM_ID_MONTHCARD;price = 1500; time = "43200";break;
		case ITEM_NAME_MONTHCARDANDPLANE:itemId = ITEM_ID_MONTHCARD+","+ITEM_ID_UNLOCKHERO3;price = 2000;time = "43200,0";break;
		case ITEM_NAME_PLANE:itemId = ITEM_ID_UNLOCKHERO3;price = 1000;break;
		default:return;
		}
		// One channel builds AliItemSoldPayOrder; the rest share NormalItemSoldPayOrders with
		// their channel name.
		switch(BXStatisticsManage.getInstance().ChannelId){
			case CHANNELID_NAME_ALI:
				getAliSoldPayOrderInfo(itemName,itemId,price,time);
				break;
			case CHANNELID_NAME_XIAOMI:
				getNormalSoldPayOrderInfo(CHANNELID_NAME_XIAOMI,itemName,itemId,price,time);
				break;
			case CHANNELID_NAME_LESHI:
				getNormalSoldPayOrderInfo(CHANNELID_NAME_LESHI,itemName,itemId,price,time);
				break;
			case CHANNELID_NAME_KUKAI:
				getNormalSoldPayOrderInfo(CHANNELID_NAME_KUKAI,itemName,itemId,price,time);
				break;
			case CHANNELID_NAME_AIYOUXI:
				getNormalSoldPayOrderInfo(CHANNELID_NAME_AIYOUXI,itemName,itemId,price,time);
				break;
		}
		
		// Input stays locked until callPayBack or callGetPayOrderInfoError unlocks it.
		lockUIKeyAction();
	}
    
    public void callGetPayOrderInfoError()
    {
        // Reached when the order request fails or returns an empty body.
        unLockUIKeyAction();
        LockDialogPage.getInstacne.playPayFail();
    }
	//阿里获取道具订单信息
	private void getAliSoldPayOrderInfo(string itemName,string itemId,int price,string time)
	{
		AliItemSoldPayOrder sulePayOrder = new AliItemSoldPayOrder(this,_gameId,_channelId,_imei,URL_USER_ITEM_PAYORDER,
		                                                         itemName,itemId,price,time);
		sulePayOrder.pushMessage();
	}
	//阿里出售道具调用
	public void callAliSoldPlayOrder(ALiItemSoldPayOrderData aliPayOrder)
	{
		this._curPayItemName = aliPayOrder.ItemName;
		this._gdOrderNo = aliPayOrder.gd_order_no;
		this._curPayItemPrice = aliPayOrder.Price;
		// Appending string.Empty turns a null id into an empty string before payment starts.
		this._curItemId = aliPayOrder.ItemId + string.Empty;
		BxPay.getInstance().pay(this._curPayItemPrice,this._curPayItemName,1,this._curItemId,this._gdOrderNo);  
	}
	//小米获取道具订单信息
	private void getNormalSoldPayOrderInfo(string channelId,string itemName,string itemId,int price,string time)
	{
		NormalItemSoldPayOrders sulePayOrder = new NormalItemSoldPayOrders(channelId,this,_gameId,_channelId,_imei,URL_USER_ITEM_PAYORDER,
		                                                         itemName,itemId,price,time);
		sulePayOrder.pushMessage();
	}
	//小米出售道具调用
	public void callNormalSoldPlayOrder(ItemSoldPayOrdersData aliPayOrder)
	{
		this._curPayItemName = aliPayOrder.ItemName;
		this._gdOrderNo = aliPayOrder.gd_order_no;
		this._curPayItemPrice = aliPayOrder.Price;
		this._curItemId = aliPayOrder.ItemId + string.Empty;
		BxPay.getInstance().pay(this._curPayItemPrice,this._curPayItemName,1,this._curItemId,this._gdOrderNo);
		
	}
	/// <summary>
	/// 支付后游戏被打断，支付完成后回调
	/// </summary>
	/// <param name="succeed">Succeed.</param>
	public void callPayBack(string succeed)
	{
		Debug.Log("计费 callPayBack="+succeed);
		unLockUIKeyAction();
		// Only the exact string "1" counts as success; anything else reports code 0. The item is
		// granted before the server report, and the UI closes only on success.
		if(succeed.Equals("1")){
			Debug.Log("计费 addItem="+this._curPayItemName);
			addItem(this._curPayItemName);
			Debug.Log("计费 getReportPayResult");
			getReportPayResult(1);
			
			BXTJSDK.Pay(_curPayItemPrice, _curPayItemName, 0, _curItemId, 0);//统计计费点，支付成功
			CloseUIFunction();
		}else{
			getReportPayResult(0);
			BXTJSDK.Pay(_curPayItemPrice, _curPayItemName, 0, _curItemId, 1);//统计计费点，支付失败
			Debug.Log("支付失败，购买的:"+this._curPayItemName);
		}
	}
	/// <summary>
	/// 通知支付服务器支付成功
	/// </summary>
	public void getReportPayResult(int succeed)
	{
		// Reports against whatever order callAliSoldPlayOrder or callNormalSoldPlayOrder stored
		// last.
		string tGdOrderNo = this._gdOrderNo;
		int tSucceed = succeed;
		string tPartnerOrderNo = this._partnerOrderNo;
		string tPartnerBuyerId = this._partnerBuyerId;
		
		ReportPayResult report = new ReportPayResult(this,_gameId,_channelId,_imei,URL_USER_ITEM_PAYRESULT,
		                                             tGdOrderNo, tSucceed, tPartnerOrderNo, tPartnerBuyerId);
		report.pushMessage();
	}
	#endregion
}
public class ALiItemSoldPayOrderData : ItemSoldPayOrdersData
{
	public string sign;
	public string order;
}
public class UserOnlyItem
{
	
}
public class ReportPayResultData
{
	
}
/// <summary>
/// JSON fills gd_order_no, return_code and return_message; the request overwrites Price, ItemName
/// and ItemId with its own values after parsing.
/// </summary>
public class ItemSoldPayOrdersData
{
	public string gd_order_no;
	public string return_code;
	public string return_message;
	private int _price;
	private string _itemName;
	private string _itemId;
	
	public int Price
	{
		get{return this._price;}set{this._price = value;}
	}
	public string ItemName
	{
		get{return this._itemName;}set{this._itemName=value;}
	}
	public string ItemId
	{
		get{return this._itemId;}set{this._itemId = value;}
	}
}
#region 计费数据流RQ
//阿里
public class AliItemSoldPayOrder : UserMessageBase
{	
	private string method = "aliyun";//获取订单方式
	private int _price;
	private string _itemId;
	private string _itemTime;
	private string _itemName;
	
	public AliItemSoldPayOrder(UserItemManage userItemManage,string gameId,string channelId,string imei,string url,string itemName,
	                     string itemId,int price,string time):base(userItemManage,gameId,channelId,imei,url)
	{
		this._price = price;
		this._itemId = itemId;
		this._itemTime = time;
		this._itemName = itemName;
	}
	/// <summary>
	/// 推送消息
	/// </summary>
	public override void pushMessage ()
	{	
		// Builds the GET parameters from fields inherited from UserMessageBase plus this item;
		// itemName stays local for the callback.
		Hashtable data = new Hashtable();
		data.Add("gameId",_gameId);
		data.Add("channelId",_channelId);
		data.Add("imei",_imei);
		data.Add("method",method);
		data.Add("itemId",_itemId);
		data.Add("price",_price);
		data.Add("itemTime",_itemTime);
		BXHttpUtils.getInstance().UrlGet(_url,data,OnRequestUserStatus);
	}
	
	
	/// <summary>
	/// 获取请求结果
	/// </summary>
	/// <param name="request">Request.</param>
	public void OnRequestUserStatus(HTTPRequest request,HTTPResponse response)
	{
		// The exception is checked first, so response is never read when the transfer failed; both
		// failure paths release the input lock.
		if(request.Exception!=null)
		{
            //调用出错代码
            _userItemManage.callGetPayOrderInfoError();
			Debug.LogError(String.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
		}
		else if(response.DataAsText.Equals(string.Empty))
		{
            _userItemManage.callGetPayOrderInfoError();
            //调用出错代码
		}
		else
		{

			// Parses with LitJson, then copies id, name and price from the request, so payment
			// uses what was ordered rather than anything echoed back.
			JsonReader reader = new JsonReader(response.DataAsText);
			ALiItemSoldPayOrderData item= JsonMapper.ToObject<ALiItemSoldPayOrderData>(reader);
			item.ItemId = this._itemId;
			item.ItemName = this._itemName;
			item.Price = this._price;
			this._userItemManage.callAliSoldPlayOrder(item);			
			
		}
	}
}
#endregion
