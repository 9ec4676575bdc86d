/*
 * Turns string messages from the Android side into per-player input state. Start sizes the player
 * table from the activity's player count, and Update refreshes every player's UI axis state each
 * frame. LateUpdate clears key-up state after all Update calls have run, so scripts see a release
 * for one frame. ReceiveAnyAxis, ReceiveAnyUpKey and ReceiveAnyDownKey split a semicolon-separated
 * message, parse its numbers and hand them to the BXPlayer found by id. Any message whose id has
 * no player is dropped.
 */
using UnityEngine;
using System;
using System.Globalization;

public class BXJoystickBinding : MonoBehaviour
{
    /// <summary>
    /// When true, every key and axis message goes to PLAYER_1, whatever id it carries.
    /// </summary>
    public static bool playerOnlyOne = false;

    /// <summary>
    /// Holds the code from the latest key-down message, and is set even when that message's player
    /// lookup fails.
    /// </summary>
    public static int keycode = 0;
    private bool player1Axis = false;
    private string strUpPcode = String.Empty;
    private string strUpPid = String.Empty;
    private string strUpTid = String.Empty;
    private string strDownPcode = String.Empty;
    private string strDownPid = String.Empty;
    private string strDownTid = String.Empty;
    private string strGenericMotionX = String.Empty;
    private string strGenericMotionY = String.Empty;
    private string strGenericMotionId = String.Empty;
    private string strGenericMotionRightX = String.Empty;
    private string strGenericMotionRightY = String.Empty;
    /// <summary>
    /// Separator for every incoming message and for the string built for vibration.
    /// </summary>
    private static char[] _SPLIT_NAME = new char[] {';'};
    private string playerNumStr = String.Empty;

    void Start()
    {
        BXJoystick.initSdk(getPlayerNum());
    }

    private void Update()
    {
        BXJoystick.updateUIAxis();
    }

    private void LateUpdate()
    {
        BXJoystick.releaseKeyUp();
    }

    /// <summary>
    /// In the editor this returns 2 without any Java call. On a device it returns whatever the
    /// activity's static playerNum gives, and Init cuts values above 4 down to 4.
    /// </summary>
    private int getPlayerNum()
    {
        int i = 2;
        if (Application.isEditor) {
            return i;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        i = jo.CallStatic<int>("playerNum", String.Empty);
        return i;
    }

    void ActivityInit(string imei)
    {
        BXStatisticsManage.getInstance().Imei = imei;
        UnityEngine.Debug.Log("imei = " + imei);
    }

    void ActivityPayCallBack(string success)
    {
        UserItemManage.getInstance().callPayBack(success);
    }

	/// <summary>
	/// 接收 android 发送的 GenericMotionAxis 信息; x y
	/// </summary>
    void ReceiveAnyAxis(string msg)
    {
        // Expects "leftX;leftY;playerId;rightX;rightY". Fewer than five fields throws
        // IndexOutOfRangeException, and a non-numeric field throws FormatException before any
        // player is touched.
        string[] temStr = msg.Split(_SPLIT_NAME);
        strGenericMotionX = temStr[0];
        strGenericMotionY = temStr[1];
        strGenericMotionId = temStr[2];
        strGenericMotionRightX = temStr[3];
        strGenericMotionRightY = temStr[4];
        int pid = Int32.Parse(strGenericMotionId);
        // The values come with a decimal point whatever the device's locale.
        float x = float.Parse(strGenericMotionX, CultureInfo.InvariantCulture);
        float y = float.Parse(strGenericMotionY, CultureInfo.InvariantCulture);

		float rx = float.Parse(strGenericMotionRightX, CultureInfo.InvariantCulture);
		float ry = float.Parse(strGenericMotionRightY, CultureInfo.InvariantCulture);

        temStr = null;
        // This comes after parsing, so a malformed id still throws even in single-player mode.
        if (playerOnlyOne) {
            pid = BXJoystick.PLAYER_1;
        }
        BXPlayer player = BXJoystick.getPlayerById(pid);
        // Null when the manager is not initialised or the id is outside the player table; the axis
        // values are then discarded.
        if (player == null) {
            return;
        }

        //左摇杆
        player.onGenericMotionEvent(x, y);

        //右摇杆
        player.onGenericMotionRightEvent(rx, ry);
    }

	/// <summary>
	/// 接收 android 发送的 onKeyUp 信息;
	/// </summary>
    void ReceiveAnyUpKey(string msg)
    {
        // Expects "keyCode;playerId;deviceType". A device type of 0 marks the source as a gamepad,
        // and any other number does not.
        string[] temStr = msg.Split(_SPLIT_NAME);
        strUpPcode = temStr[0];
        strUpPid = temStr[1];
        strUpTid = temStr[2];
        bool deviceGamePad = false;
        int deviceId = Int32.Parse(strUpTid);
        if (deviceId == 0) {
            deviceGamePad = true;
        }
        int pid = Int32.Parse(strUpPid);
        int pcode = Int32.Parse(strUpPcode);
        temStr = null;
        if (playerOnlyOne) {
            pid = BXJoystick.PLAYER_1;
        }
        BXPlayer player = BXJoystick.getPlayerById(pid);
        if (player == null) {
            return;
        }
        // Set before onKeyUp so the player handles this release knowing which kind of device sent
        // it.
        player.IsGamePad = deviceGamePad;
        player.onKeyUp(pcode);
    }

	/// <summary>
	/// 接收 android 发送的 onKeyDown 信息;
	/// </summary>
    void ReceiveAnyDownKey(string msg)
    {
        // Same format and parsing as ReceiveAnyUpKey, but it also records the key code in the
        // static keycode.
        string[] temStr = msg.Split(_SPLIT_NAME);
        strDownPcode = temStr[0];
        strDownPid = temStr[1];
        strDownTid = temStr[2];
        bool deviceGamePad = false;
        int deviceId = Int32.Parse(strDownTid);
        if (deviceId == 0) {
            deviceGamePad = true;
        }
        int pid = Int32.Parse(strDownPid);
        int pcode = Int32.Parse(strDownPcode);
        // Stored before the player lookup, so keycode changes even when the message is then
        // dropped.
        keycode = pcode;
        temStr = null;
        if (playerOnlyOne) {
            pid = BXJoystick.PLAYER_1;
        }
        BXPlayer player = BXJoystick.getPlayerById(pid);
        if (player == null) {
            return;
        }
        player.IsGamePad = deviceGamePad;
        player.onKeyDown(pcode);
    }

    /// <summary>
    /// 调用Android 退出
    /// </summary>
    public static void GoExit(string msg)
    {
        // In the editor this returns before any Java class is created.
        if (Application.isEditor) {
            return;
        }
        Debug.Log("小米 接收Android退出");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("showExit", String.Empty);
    }

    /// <summary>
    /// 震动功能
    /// </summary>
    /// <param name="playerId">第几个手柄</param>
    /// <param name="time">震动时间</param>
    public static void vibrateController(int playerId, int time)
    {
        if (Application.isEditor) {
            return;
        }
        Debug.Log("小米 震动");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Packs both values with the same separator; for example, player 1 and time 200 become
        // "1;200".
        string str = playerId + ";" + time;
        jo.CallStatic("vibrateController", str);
    }
}
