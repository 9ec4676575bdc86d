// Job 30: buying an item (server order -> BxPay -> Android callback -> report) ends unpaid and gives
// nothing; the item status is fetched from the server at start; what the server knows is paid is owned.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class PayTests : World, IDisposable
{
	readonly GameServer server = new GameServer();

	public PayTests()
	{
		Environment.SetEnvironmentVariable("HTTP_HOSTS", new Uri(UserItemManage.URL_USER_ITEM_STATUS).Authority + "=" + server.Authority);
	}

	void IDisposable.Dispose()
	{
		server.Dispose();
		Environment.SetEnvironmentVariable("HTTP_HOSTS", null);
		Dispose();
	}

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

	static void StepUntil(Func<bool> done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.ElapsedMilliseconds < 10000)
		{
			Engine.Step();
			Thread.Sleep(1);
		}
		Assert.True(done());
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
