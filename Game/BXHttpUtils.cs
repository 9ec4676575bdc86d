using System;
using System.Collections;
using BestHTTP;

/// <summary>
/// 道具服务器请求: GET url?key=value&..., values URL-encoded; the callback runs on the game's thread.
/// </summary>
public class BXHttpUtils
{
	private static BXHttpUtils _instance;

	public static BXHttpUtils getInstance()
	{
		if (_instance == null)
		{
			_instance = new BXHttpUtils();
		}
		return _instance;
	}

	public void UrlGet(string url, Hashtable data, OnRequestFinishedDelegate callback)
	{
		string query = string.Empty;
		foreach (DictionaryEntry entry in data)
		{
			query += (query.Length == 0 ? "?" : "&") + Uri.EscapeDataString(entry.Key.ToString())
				+ "=" + Uri.EscapeDataString(entry.Value + string.Empty);
		}
		new HTTPRequest(new Uri(url + query), callback).Send();
	}
}
