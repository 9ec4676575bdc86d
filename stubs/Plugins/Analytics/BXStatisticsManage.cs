// Stand-in for the channel's statistics SDK (BXStatisticsManage, Android side): it holds the device,
// game and channel ids the game reads and records each call in Calls instead of sending it.
using System;
using System.Collections.Generic;

public class BXStatisticsManage
{
	/// <summary>Imei until the Android side sends the device id (ActivityInit).</summary>
	public static readonly string IMEI_NONE = "IMEI_NONE";

	static BXStatisticsManage instance;

	/// <summary>The calls made, as "Name(arg,arg)", oldest first.</summary>
	public readonly List<string> Calls = new List<string>();

	public string Imei = IMEI_NONE;
	public string GameId = string.Empty;
	public string ChannelId = string.Empty;

	public static BXStatisticsManage getInstance()
	{
		if (instance == null)
			instance = new BXStatisticsManage();
		return instance;
	}

	/// <summary>Minutes from one time to another (negative when to is earlier).</summary>
	public static double ExecDateDiffMinutes(DateTime from, DateTime to)
	{
		return (to - from).TotalMinutes;
	}

	public void init()
	{
		Record("init");
	}

	public void pay(double price, string item, int amount, string itemId, int status)
	{
		Record("pay", price, item, amount, itemId, status);
	}

	public void Event(string eventId, string value)
	{
		Record("Event", eventId, value);
	}

	public void StartLevel(string level)
	{
		Record("StartLevel", level);
	}

	public void FailLevel(string level)
	{
		Record("FailLevel", level);
	}

	public void FinishLevel(string level)
	{
		Record("FinishLevel", level);
	}

	void Record(string name, params object[] args)
	{
		Calls.Add(name + "(" + string.Join(",", args) + ")");
	}
}
