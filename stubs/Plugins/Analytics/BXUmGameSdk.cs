// Stand-in for the Umeng game analytics SDK wrapper (BXUmGameSdk, Android side): it records each call
// in Calls instead of sending it.
using System.Collections.Generic;

/// <summary>
/// Lazily makes one shared instance whose methods each append "Name(args)" to Calls; overloads
/// share a name and differ only in argument count, and since the enums name no values, enum
/// arguments show as numbers, as in Pay(6,0,60).
/// </summary>
public class BXUmGameSdk
{
	// The game only passes these on and names none of their values.
	public enum PaySource
	{
	}

	public enum Gender
	{
	}

	public enum BonusSource
	{
	}

	static BXUmGameSdk instance;

	/// <summary>The calls made, as "Name(arg,arg)", oldest first.</summary>
	public readonly List<string> Calls = new List<string>();

	public static BXUmGameSdk Instance
	{
		get
		{
			if (instance == null)
				instance = new BXUmGameSdk();
			return instance;
		}
	}

	public void Init(string key, string channel)
	{
		Record("Init", key, channel);
	}

	public void Pay(double cash, PaySource source, double coin)
	{
		Record("Pay", cash, source, coin);
	}

	public void Pay(double cash, PaySource source, string item, int amount, double price)
	{
		Record("Pay", cash, source, item, amount, price);
	}

	public void Buy(string item, int amount, double price)
	{
		Record("Buy", item, amount, price);
	}

	public void Use(string item, int amount, double price)
	{
		Record("Use", item, amount, price);
	}

	public void StartLevel(string level)
	{
		Record("StartLevel", level);
	}

	public void FinishLevel(string level)
	{
		Record("FinishLevel", level);
	}

	public void FailLevel(string level)
	{
		Record("FailLevel", level);
	}

	public void SetUserLevel(string level)
	{
		Record("SetUserLevel", level);
	}

	public void SetUserInfo(string userId, Gender gender, int age, string platform)
	{
		Record("SetUserInfo", userId, gender, age, platform);
	}

	public void Bonus(double coin, BonusSource source)
	{
		Record("Bonus", coin, source);
	}

	public void Bonus(string item, int amount, double price, BonusSource source)
	{
		Record("Bonus", item, amount, price, source);
	}

	public void Event(string eventId)
	{
		Record("Event", eventId);
	}

	public void Event(string eventId, string label)
	{
		Record("Event", eventId, label);
	}

	public void EventBegin(string eventId)
	{
		Record("EventBegin", eventId);
	}

	public void EventEnd(string eventId)
	{
		Record("EventEnd", eventId);
	}

	public void PageBegin(string pageName)
	{
		Record("PageBegin", pageName);
	}

	public void PageEnd(string pageName)
	{
		Record("PageEnd", pageName);
	}

	public void UpdateOnlineConfig()
	{
		Record("UpdateOnlineConfig");
	}

	public void GetConfigParamForKey(string key)
	{
		Record("GetConfigParamForKey", key);
	}

	void Record(string name, params object[] args)
	{
		Calls.Add(name + "(" + string.Join(",", args) + ")");
	}
}
