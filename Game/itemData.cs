//玩家道具数据
public struct itemData
{
    /// <summary>
    /// Being a struct, itemId defaults to null, and status and end_time to 0.
    /// </summary>
    public string itemId;
    public int status;//状态
    public int end_time;//时间
}
