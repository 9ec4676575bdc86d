// Job 30: buying an item (server order -> BxPay -> Android callback -> report) ends unpaid and gives
// nothing; the item status is fetched from the server at start; what the server knows is paid is owned.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PayTests : ServerWorld
{
	/// <summary>The object the Android side talks to, as the first scene holds it; then the device id arrives.</summary>
	void StartSdk(string imei)
	{
		int asked = server.Requests.Length;
		GameObject go = Make("BXSDK");
		go.AddComponent<BXJoystickBinding>();
		BXSDK sdk = go.AddComponent<BXSDK>();
		sdk.gameId = 7;
		sdk.chanelId = "Xiaomi";
		go.SendMessage("ActivityInit", imei);
		StepUntil(() => server.Requests.Length > asked);
	}

	bool Requested(string endpoint, string value)
	{
		return Array.Exists(server.Requests, r => r.StartsWith(endpoint) && r.Contains(value));
	}

	void Buy(string itemName)
	{
		UserItemManage.getInstance().getSoldPayOrdersInfo(itemName);
		StepUntil(() => BXStatisticsManage.getInstance().Calls.Exists(c => c.StartsWith("pay(")));
	}

	[Fact]
	public void Buying_the_plane_ends_unpaid_and_it_stays_locked()
	{
		StartSdk("imei-1");
		Assert.StartsWith("getItemStatus.do?", server.Requests[0]);
		Assert.Contains("gameId=7", server.Requests[0]);
		Assert.Contains("imei=imei-1", server.Requests[0]);

		Buy(UserItemManage.ITEM_NAME_PLANE);

		Assert.Contains("pay(1000,plane,0,0,1)", BXStatisticsManage.getInstance().Calls);
		StepUntil(() => Requested("reportPayResult.do?", "status=0"));
		Assert.False(UserItemManage.getInstance().getIsUnLockHero03());
	}

	[Fact]
	public void A_plane_reported_paid_is_owned_at_the_next_start()
	{
		StartSdk("imei-2");
		BxPay.AnswerNextPaidForTest();
		Buy(UserItemManage.ITEM_NAME_PLANE);
		StepUntil(() => Requested("reportPayResult.do?", "status=1"));

		Engine.Reset();
		ResetGameSingletons();
		StartSdk("imei-2");
		StepUntil(() => UserItemManage.getInstance().getIsUnLockHero03());
	}

	[Fact]
	public void A_week_card_revives_for_a_week()
	{
		StartSdk("imei-3");
		BxPay.AnswerNextPaidForTest();
		Buy(UserItemManage.ITEM_NAME_WEEK_CARD);
		UserItemManage items = UserItemManage.getInstance();
		FieldInfo since = typeof(UserItemManage).GetField("_reviveTime", BindingFlags.Instance | BindingFlags.NonPublic);

		since.SetValue(items, DateTime.Now.AddDays(-6.9));
		Assert.True(items.isInfiniteReviveTime());
		since.SetValue(items, DateTime.Now.AddDays(-7.1));
		Assert.False(items.isInfiniteReviveTime());
	}
}
