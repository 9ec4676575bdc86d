using UnityEngine;

/// <summary>
/// Static front for BXJoystickManage; every playerId is a zero-based index, PLAYER_1 through
/// PLAYER_4 mapping to 0 through 3.
/// </summary>
public class BXJoystick
{
    public const int PLAYER_1 = 0;
    public const int PLAYER_2 = 1;
    public const int PLAYER_3 = 2;
    public const int PLAYER_4 = 3;

    /// <summary>
    /// Must run before any query, otherwise the manager has no players and every query returns
    /// false, zero or null.
    /// </summary>
    public static void initSdk(int playerNum)
    {
        BXJoystickManage.Instance.Init(playerNum);
    }

    /// <summary>
    /// 判断UI TYPE===KEY___01234  的 key 向上;
    /// </summary>
    /// <returns></returns>
    public static bool isUIKeyUp(int playerId)
    {
        // The ternary adds nothing; the result equals the manager's return value.
        return BXJoystickManage.Instance.GetLeftAxisUiUp(playerId) ? true : false;
    }

    /// <summary>
    /// 判断UI TYPE===KEY___01234  的 key 向下;
    /// </summary>
    /// <returns></returns>
    public static bool isUIKeyDown(int playerId)
    {
        return BXJoystickManage.Instance.GetLeftAxisUiDown(playerId) ? true : false;
    }

    public static bool isUIKeyRight(int playerId)
    {
        return BXJoystickManage.Instance.GetLeftAxisUiRight(playerId) ? true : false;
    }
    public static bool isUIKeyLeft(int playerId)
    {
        return BXJoystickManage.Instance.GetLeftAxisUiLeft(playerId) ? true : false;
    }

    public static bool isUIRightKeyUp(int playerId)
    {
        return BXJoystickManage.Instance.GetRightAxisUiUp(playerId) ? true : false;
    }
    /// <summary>
    /// 判断UI TYPE===KEY___01234  的 key 向下;
    /// </summary>
    /// <returns></returns>
    public static bool isUIRightKeyDown(int playerId)
    {
        return BXJoystickManage.Instance.GetRightAxisUiDown(playerId) ? true : false;
    }

    public static bool isUIRightKeyRight(int playerId)
    {
        return BXJoystickManage.Instance.GetRightAxisUiRight(playerId) ? true : false;
    }
    public static bool isUIRightKeyLeft(int playerId)
    {
        return BXJoystickManage.Instance.GetRightAxisUiLeft(playerId) ? true : false;
    }






    /// <summary>
    /// key 按下;
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool GetButtonDown(BXjoystickKey.BX_KEY key, int playerId)
    {
        // An unknown or out-of-range playerId yields false instead of throwing.
        return BXJoystickManage.Instance.GetButtonDown(key, playerId);
    }

    /// <summary>
    /// key 松开;
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool GetButtonUp(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButtonUp(key, playerId);
    }

    /// <summary>
    /// Key 长按;
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool GetButton(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButton(key, playerId);
    }

    /// <summary>
    /// 获取左轴 的 X, Y
    /// </summary>
    public static Vector2 GetLeftStickAxis(int playerId)
    {
        // Returns Vector2.zero when the player does not exist.
        return BXJoystickManage.Instance.GetLeftStickAxis(playerId);
    }

    /// <summary>
    /// 获取右轴 的 X, Y
    /// </summary>
    public static Vector2 GetRightStickAxis(int playerId)
    {
        return BXJoystickManage.Instance.GetRightStickAxis(playerId);
    }


    /// <summary>
    /// 获取一个 BXPlayer 对象;协助;
    /// </summary>
    /// <returns></returns>
    public static BXPlayer getPlayerById(int playerId)
    {
        // Returns null for an out-of-range id or before initSdk, so callers must check.
        return BXJoystickManage.Instance.getPlayerById(playerId);
    }

    /// <summary>
    /// Called once per frame from BXJoystickBinding.Update.
    /// </summary>
    public static void updateUIAxis()
    {
        BXJoystickManage.Instance.updateUIAxis();
    }

    /// <summary>
    /// Called from BXJoystickBinding.LateUpdate, after all Update calls have read this frame's key
    /// states.
    /// </summary>
    public static void releaseKeyUp()
    {
        BXJoystickManage.Instance.releaseKeyUp();
    }
}
