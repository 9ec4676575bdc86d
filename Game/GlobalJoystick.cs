/*
 * Each public query ORs a keyboard GetKeyDown with private pad helpers for one or both player ids,
 * so callers poll it from Update and get a single true per press. The pad helpers pair
 * BXJoystick's UI direction query with the matching button-down, and a pad's ENTER also takes A.
 * The one instance is created on first use and keeps no state of its own.
 */
using UnityEngine;

/// <summary>
/// 菜单输入: true once per press, from either pad (BXJoystick) or the keyboard. The generic queries
/// take any player; the P1/P2 ones take that player's pad and keys (P1 A/D/J, P2 arrows/L). A pad's
/// BACK and B count on their release, as the player controllers' pause reads them.
/// </summary>
public class GlobalJoystick
{
	private static GlobalJoystick instance;

	public static GlobalJoystick GetInstance()
	{
		if (instance == null)
		{
			instance = new GlobalJoystick();
		}
		return instance;
	}

	public bool isHandSetUP()
	{
		// Both pad ids are checked, so either player can move the menu cursor; a press on both
		// pads in one frame still gives one true.
		return Input.GetKeyDown(KeyCode.UpArrow) || isPadUp(BXJoystick.PLAYER_1) || isPadUp(BXJoystick.PLAYER_2);
	}

	public bool isHandSetDOWN()
	{
		return Input.GetKeyDown(KeyCode.DownArrow) || isPadDown(BXJoystick.PLAYER_1) || isPadDown(BXJoystick.PLAYER_2);
	}

	public bool isHandSetENTER()
	{
		return Input.GetKeyDown(KeyCode.Return) || isPadEnter(BXJoystick.PLAYER_1) || isPadEnter(BXJoystick.PLAYER_2);
	}

	public bool isHandSetBACK()
	{
		return Input.GetKeyDown(KeyCode.Escape) || isPadBack(BXJoystick.PLAYER_1) || isPadBack(BXJoystick.PLAYER_2);
	}

	public bool isHandSetLeftP1()
	{
		return Input.GetKeyDown(KeyCode.A) || isPadLeft(BXJoystick.PLAYER_1);
	}

	public bool isHandSetRightP1()
	{
		return Input.GetKeyDown(KeyCode.D) || isPadRight(BXJoystick.PLAYER_1);
	}

	/// <summary>
	/// isPadEnter also takes the pad's A, so player one's confirm on the pad is the same as the
	/// generic one, limited to that pad.
	/// </summary>
	public bool isHandSetENTERP1()
	{
		return Input.GetKeyDown(KeyCode.J) || isPadEnter(BXJoystick.PLAYER_1);
	}

	public bool isHandSetLeftP2()
	{
		return Input.GetKeyDown(KeyCode.LeftArrow) || isPadLeft(BXJoystick.PLAYER_2);
	}

	public bool isHandSetRightP2()
	{
		return Input.GetKeyDown(KeyCode.RightArrow) || isPadRight(BXJoystick.PLAYER_2);
	}

	public bool isHandSetENTERP2()
	{
		return Input.GetKeyDown(KeyCode.L) || isPadEnter(BXJoystick.PLAYER_2);
	}

	/// <summary>
	/// True when either the pad's UI direction query or the UP button-down fires, so either input
	/// moves the cursor one step.
	/// </summary>
	private bool isPadUp(int playerId)
	{
		return BXJoystick.isUIKeyUp(playerId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.UP, playerId);
	}

	private bool isPadDown(int playerId)
	{
		return BXJoystick.isUIKeyDown(playerId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.DOWN, playerId);
	}

	private bool isPadLeft(int playerId)
	{
		return BXJoystick.isUIKeyLeft(playerId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT, playerId);
	}

	private bool isPadRight(int playerId)
	{
		return BXJoystick.isUIKeyRight(playerId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT, playerId);
	}

	/// <summary>
	/// ENTER and A both confirm, on the frame they go down.
	/// </summary>
	private bool isPadEnter(int playerId)
	{
		return BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, playerId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.A, playerId);
	}

	private bool isPadBack(int playerId)
	{
		// GetButtonUp, unlike the other helpers: a held BACK or B counts once it is let go,
		// matching the pause that reads the same release.
		return BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, playerId) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B, playerId);
	}
}
