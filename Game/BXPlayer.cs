using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 一个手柄的输入: the buttons held, pressed and released this frame (from the Android key messages),
/// the two sticks (Android's sign: up is negative y), and one-step menu directions from the sticks.
/// BXJoystickBinding calls updateUIAxis each Update and releaseKeyUp each LateUpdate.
/// </summary>
public class BXPlayer
{
	private const float UI_AXIS_LIMIT = 0.5f;

	private HashSet<BXjoystickKey.BX_KEY> keys = new HashSet<BXjoystickKey.BX_KEY>();
	private HashSet<BXjoystickKey.BX_KEY> keysDown = new HashSet<BXjoystickKey.BX_KEY>();
	private HashSet<BXjoystickKey.BX_KEY> keysUp = new HashSet<BXjoystickKey.BX_KEY>();

	private Vector2 leftStick;
	private Vector2 rightStick;
	private int leftUiDirection;
	private int rightUiDirection;
	private int leftUiStep;
	private int rightUiStep;

	public bool IsGamePad { get; set; }

	public void onKeyDown(int keyCode)
	{
		BXjoystickKey.BX_KEY key = BXjoystickKey.getKeyByAndroidCode(keyCode);
		if (key != BXjoystickKey.BX_KEY.NONE && keys.Add(key))
		{
			keysDown.Add(key);
		}
	}

	public void onKeyUp(int keyCode)
	{
		BXjoystickKey.BX_KEY key = BXjoystickKey.getKeyByAndroidCode(keyCode);
		if (keys.Remove(key))
		{
			keysUp.Add(key);
		}
	}

	/// <summary>
	/// 松开所有按键.
	/// </summary>
	public void keyGamePadUp()
	{
		keysUp.UnionWith(keys);
		keys.Clear();
	}

	public bool GetButton(BXjoystickKey.BX_KEY key)
	{
		return keys.Contains(key);
	}

	public bool GetButtonDown(BXjoystickKey.BX_KEY key)
	{
		return keysDown.Contains(key);
	}

	public bool GetButtonUp(BXjoystickKey.BX_KEY key)
	{
		return keysUp.Contains(key);
	}

	public void onGenericMotionEvent(float x, float y)
	{
		leftStick = new Vector2(x, y);
	}

	public void onGenericMotionRightEvent(float x, float y)
	{
		rightStick = new Vector2(x, y);
	}

	public Vector2 GetLeftStickAxis()
	{
		return leftStick;
	}

	public Vector2 GetRightStickAxis()
	{
		return rightStick;
	}

	/// <summary>
	/// A stick pushed past the limit gives one step in its direction; holding it gives no more.
	/// </summary>
	public void updateUIAxis()
	{
		int left = uiDirection(leftStick);
		leftUiStep = left != leftUiDirection ? left : 0;
		leftUiDirection = left;
		int right = uiDirection(rightStick);
		rightUiStep = right != rightUiDirection ? right : 0;
		rightUiDirection = right;
	}

	// 0 none, 1 up, 2 down, 3 left, 4 right
	private int uiDirection(Vector2 stick)
	{
		if (Mathf.Abs(stick.y) >= Mathf.Abs(stick.x))
		{
			if (stick.y <= -UI_AXIS_LIMIT)
			{
				return 1;
			}
			if (stick.y >= UI_AXIS_LIMIT)
			{
				return 2;
			}
			return 0;
		}
		if (stick.x <= -UI_AXIS_LIMIT)
		{
			return 3;
		}
		return stick.x >= UI_AXIS_LIMIT ? 4 : 0;
	}

	public void releaseKeyUp()
	{
		keysDown.Clear();
		keysUp.Clear();
		leftUiStep = 0;
		rightUiStep = 0;
	}

	public bool isLeftAxisUiUp()
	{
		return leftUiStep == 1;
	}

	public bool isLeftAxisUiDown()
	{
		return leftUiStep == 2;
	}

	public bool isLeftAxisUiLeft()
	{
		return leftUiStep == 3;
	}

	public bool isLeftAxisUiRight()
	{
		return leftUiStep == 4;
	}

	public bool isRightAxisUiUp()
	{
		return rightUiStep == 1;
	}

	public bool isRightAxisUiDown()
	{
		return rightUiStep == 2;
	}

	public bool isRightAxisUiLeft()
	{
		return rightUiStep == 3;
	}

	public bool isRightAxisUiRight()
	{
		return rightUiStep == 4;
	}
}
