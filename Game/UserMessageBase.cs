using UnityEngine;
/// <summary>
/// User message base.
/// </summary>
public class UserMessageBase
{
	protected UserItemManage _userItemManage;
	/// <summary>
	/// This is a per-instance resend counter, starting at 0. Only ReportPayResult reads it, so each
	/// new report object gets its own retry budget.
	/// </summary>
	protected int _pushNum;
	protected string _gameId = string.Empty;
	protected string _channelId = string.Empty;
	protected string _imei = string.Empty;
	protected string _url = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserMessageBase"/> class.
    /// </summary>
	public UserMessageBase()
	{
	
	}
    /// <summary>
    /// Initializes a new instance of the <see cref="UserMessageBase"/> class.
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
    public UserMessageBase(UserItemManage userItemManage, string gameId, string channelId, string imei, string url)
	{
		// The subclasses shown use the parameterless constructor and assign these fields
		// themselves.
		_userItemManage = userItemManage;
		_gameId = gameId;
		_channelId = channelId;
		_imei = imei;
		_url = url;
	}
	/// <summary>
	/// Pushs the message.
	/// </summary>
	public virtual void pushMessage()
	{
		
	}
}
