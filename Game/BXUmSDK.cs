using UnityEngine;

/// <summary>
/// Thin static front over BXUmGameSdk; only Start holds state, since it reads the channel and key.
/// </summary>
public class BXUmSDK : MonoBehaviour
{

  public  static string str;
  // Use this for initialization


    void Start () {
        // Both values come from PlayerPrefs; if a key was never stored, GetString returns an empty
        // string, which is passed on as it is.
        string channel = PlayerPrefs.GetString("channelId");
        string key = PlayerPrefs.GetString("umKey");
        BXUmGameSdk.Instance.Init(key, channel);
        print(channel);
        print("渠道号："+channel);
    }
    /// <summary>
    /// 用于统计订单充值
    /// </summary>
    /// <param name="cash">钱数，单位元</param>
    /// <param name="source">直接充值:CASH_PAY,间接充值:OWN_CURRENCY_PAY </param>
    /// <param name="coin">虚拟币购买数量</param>
    public static void Pay(double cash, BXUmGameSdk.PaySource source, double coin)//购买虚拟币
    {
        BXUmGameSdk.Instance.Pay(cash, source, coin);
    }

    /// <summary>
    /// Purchase of an item: cash is the total paid, and amount with price describe the item bought.
    /// </summary>
    public static void Pay(double cash, BXUmGameSdk.PaySource source, string item, int amount, double price)//购买道具
    {
        BXUmGameSdk.Instance.Pay(cash, source, item, amount, price);
    }

    /// <summary>
    /// 消耗   购买道具
    /// </summary>
    /// <param name="item"></param>
    /// <param name="amount"></param>
    /// <param name="price"></param>
    public static void Buy(string item, int amount, double price)//消耗
    {
        BXUmGameSdk.Instance.Buy(item, amount, price);
    }

    /// <summary>
    /// 消耗    使用道具
    /// </summary>
    /// <param name="item"></param>
    /// <param name="amount"></param>
    /// <param name="price"></param>
    public static void Use(string item, int amount, double price)//消耗
    {
        BXUmGameSdk.Instance.Use(item, amount, price);
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    /// <param name="level"></param>
    public static void StartLevel(string level)//关卡任务统计
    {
        Debug.Log("友盟 StartLevel" + level);
        BXUmGameSdk.Instance.StartLevel(level);
    }

    /// <summary>
    /// 完成关卡
    /// </summary>
    /// <param name="level"></param>
    public static void FinishLevel(string level)//关卡任务统计
    {
        BXUmGameSdk.Instance.FinishLevel(level);
    }


    /// <summary>
    /// 失败关卡
    /// </summary>
    /// <param name="level"></param>
    public static void FailLevel(string level)//关卡任务统计
    {
        BXUmGameSdk.Instance.FailLevel(level);
    }

    /// <summary>
    /// 设置玩家等级
    /// </summary>
    /// <param name="level"></param>
    public static void SetUserLevel(string level) {
        BXUmGameSdk.Instance.SetUserLevel(level);
    }



    /// <summary>
    /// 上传玩家id,性别,年龄.
    /// </summary>
    /// <param name="userId">玩家id.</param>
    /// <param name="gender">Gender.male：男 , Gender.female：女, Gender.other：其他 .</param>
    /// <param name="age"> 玩家年龄 值范围：0～100.</param>
    /// <param name="platform">玩家所在平台信息.</param>
    public static void SetUserInfo(string userId, BXUmGameSdk.Gender gender, int age, string platform)
    {
        BXUmGameSdk.Instance.SetUserInfo(userId, gender, age, platform);
    }


    /**
     * @功能说明: 该方法用于统计游戏内玩家的虚拟货币的获得情况，不需要记录获得原因，gameplay表示在游戏过程中获得的虚拟币的情况.
     * @param coin 获得虚拟货币的数量
     * 
     */
    public static void Bonus(double coin, BXUmGameSdk.BonusSource source)
    {
        BXUmGameSdk.Instance.Bonus(coin, source);
    }

    public static void Bonus(string item, int amount, double price, BXUmGameSdk.BonusSource source)//虚拟道具统计
    {
        BXUmGameSdk.Instance.Bonus(item, amount, price, source);
    }

    public static void Event(string eventId)
    {
        BXUmGameSdk.Instance.Event(eventId);
    }
	
    public static void Event(string eventId, string label)
    {
        BXUmGameSdk.Instance.Event(eventId, label);
    }

    /// <summary>
    /// EventBegin and EventEnd must get the same eventId to form one timed event.
    /// </summary>
    public static void EventBegin(string eventId)
    {
        BXUmGameSdk.Instance.EventBegin(eventId);
    }

    public static void EventEnd(string eventId)
    {
        BXUmGameSdk.Instance.EventEnd(eventId);
    }


    /// <summary>
    /// PageBegin and PageEnd must be called with the same pageName.
    /// </summary>
    public static void PageBegin(string pageName)
    {
        BXUmGameSdk.Instance.PageBegin(pageName);//PageName详细名称
    }

    public static void PageEnd(string pageName)
    {
        BXUmGameSdk.Instance.PageEnd(pageName);
    }

    /// <summary>
    /// 主动更新在线参数
    /// </summary>
    public static void UpdateOnlineConfig()
    {
        BXUmGameSdk.Instance.UpdateOnlineConfig();
    }

    /// <summary>
    /// 在线参数
    /// </summary>
    /// <param name="key"></param>
    public static void GetConfigParamForKey(string key)
    {
        // The value is not returned here; this call only forwards the request.
        BXUmGameSdk.Instance.GetConfigParamForKey(key);
    }


}
