/*
 * Static front for the statistics singleton. Init stores the game and channel ids before calling
 * init(), so both are set when it runs. Pay and Event forward their arguments unchanged.
 */
using UnityEngine;

public class BXTJSDK
{
    public static void Init(int gameId, string chanelId)
    {
        // The id is kept as a string; for example, 12 becomes "12".
        BXStatisticsManage.getInstance().GameId = "" + gameId;
        BXStatisticsManage.getInstance().ChannelId = chanelId;
        BXStatisticsManage.getInstance().init();
        Debug.Log(" imei BXStatisticsManage.getInstance().Imei = " + BXStatisticsManage.getInstance().Imei);
    }


    public static void Pay(double price, string item, int amount, string itemId, int status)
    {
        BXStatisticsManage.getInstance().pay(price, item, amount, itemId, status);
    }

    /// <summary>
    /// 发送事件统计
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="value"></param>
    public static void Event(string eventId, string value)
    {
        BXStatisticsManage.getInstance().Event(eventId, value);
    }



}
