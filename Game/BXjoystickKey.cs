using UnityEngine;

/// <summary>
/// 手柄按键: the pad buttons the game reads, and the Android KeyEvent codes that stand for them.
/// </summary>
public class BXjoystickKey
{
	public enum BX_KEY
	{
		NONE,
		UP,
		DOWN,
		LEFT,
		RIGHT,
		A,
		B,
		L1,
		ENTER,
		BACK
	}

	/// <summary>
	/// The button of an Android key code (KEYCODE_DPAD_*, BUTTON_*, ENTER, BACK), or NONE.
	/// </summary>
	public static BX_KEY getKeyByAndroidCode(int keyCode)
	{
		switch (keyCode)
		{
			case 19: return BX_KEY.UP;
			case 20: return BX_KEY.DOWN;
			case 21: return BX_KEY.LEFT;
			case 22: return BX_KEY.RIGHT;
			case 23:
			case 66: return BX_KEY.ENTER;
			case 4: return BX_KEY.BACK;
			case 96: return BX_KEY.A;
			case 97: return BX_KEY.B;
			case 102: return BX_KEY.L1;
			default: return BX_KEY.NONE;
		}
	}
}
