using UnityEngine;
using System.Collections;
using BestHTTP;
/// <summary>
/// Report pay result.
/// </summary>
public class ReportPayResult : UserMessageBase
{
    private int _status;
    private string _gdOrderNo = string.Empty;
    private string _partnerOrderNo = string.Empty;
    private string _partnerBuyerId = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportPayResult"/> class.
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
    /// <param name='gdOrderNo'>
    /// GD order no.
    /// </param>
    /// <param name='status'>
    /// Status.
    /// </param>
    /// <param name='partnerOrderNo'>
    /// Partner order no.
    /// </param>
    /// <param name='partnerBuyerId'>
    /// Partner buyer identifier.
    /// </param>
    public ReportPayResult(UserItemManage userItemManage, string gameId, string channelId, string imei, string url, string gdOrderNo, int status, string partnerOrderNo, string partnerBuyerId)
    {
        this._gdOrderNo = gdOrderNo;
        this._status = status; 
        this._partnerOrderNo = partnerOrderNo;
        this._partnerBuyerId = partnerBuyerId;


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
        // Key names go out exactly as written, mixing underscore and camel case. Renaming one
        // changes the query the server receives.
        hashtable.Add("gd_order_no", _gdOrderNo);
        hashtable.Add("status", _status);
        hashtable.Add("partner_order_no", _partnerOrderNo);
        hashtable.Add("partnerBuyerId", _partnerBuyerId);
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
	public void OnRequestUserStatus (HTTPRequest request, HTTPResponse response)
	{
		// Transport exceptions are only logged and never retried. Only a reply other than "0"
		// leads to a resend.
		if (request.Exception != null)
		{
            Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
			return;
		}
		// Only the exact body "0" counts as success. Any other body, including an empty one,
		// triggers a retry.
		if (response.DataAsText.Equals("0"))
		{
            Debug.Log("ReportPayResult Finished!");
			return;
		}
		// _pushNum starts at 0 per instance. Four failed replies give 1, 2 and 3, each with a
		// resend, then 4 and stop: one send plus three retries.
		_pushNum += 1;
        if (_pushNum > 3)
        {
            return;
        }
        // The resend reuses the same parameters and callback with no delay between attempts.
        pushMessage();
    }
}
