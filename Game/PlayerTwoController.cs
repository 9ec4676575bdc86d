/*
 * Drives the second player's plane from joystick 1 and the keyboard while the game is playing, and
 * switches it between normal and super form. A StartChangeSuperTwo notification pauses other play
 * and starts Spine's open animation. CompleteAction finishes the switch when that animation ends.
 * Later, updateSuperTime posts StartChangeNormalTwo, whose close animation leads back to normal.
 */
using UnityEngine;

public class PlayerTwoController : PlayerControllerBase {

	
	// Use this for initialization
	void Start () {
		NotificationCenter.getInstance().AddObserver (this, "PausePlayerTwo");
		NotificationCenter.getInstance ().AddObserver (this, "ResumePlayerTwo");
		NotificationCenter.getInstance ().AddObserver (this, "StopPlayerTwo");
		
		initData();
		
		NotificationCenter.getInstance ().AddObserver (this, "StartChangeSuperTwo");
		NotificationCenter.getInstance ().AddObserver (this, "StartChangeNormalTwo");
		_transform = this.transform;

		if(skeletonAnimation != null)
		{
			// CompleteAction is hooked to Spine's Complete event, so form changes finish only when
			// the open or close animation ends.
			skeletonAnimation.state.Complete += CompleteAction;
		}
	}
	
	public void CompleteAction(object sender,Spine.CompleteArgs e)//时间发生之后0
	{
	
		// Applies only while the plane is still normal, so a later completion of the open
		// animation after the switch is ignored.
		if(skeletonAnimation.animationName.CompareTo(change_state_open) == 0 && currentPlaneState == ePlaneState.normal)//刚开始发送请求为normal 然后spine会调用本函数
		{
			currentPlaneState = ePlaneState.super;
			isChangeOver = true;
			superTimeIndex = superStateDelayTime;
			ChangePlanDirection(eDirectionState.up);			
			ChangeSmallPlaneState(true);
			GameUpdate.getInstance.GameResumeElsePlayerTwo();

			// Update reads no input until this flag is set.
			StateManger.getInstance().SetIsChangePlaneOver(true);
		}
		if(skeletonAnimation.animationName.CompareTo(change_state_close) == 0)//变回normal模式
		{
			currentPlaneState = ePlaneState.normal;
			// Back in normal form, the fire level becomes one below the maximum and is mirrored
			// into StateManger.
			fireLevel = fireLevelMax-1;
			StateManger.getInstance().PlayTwoLauncherLevel = fireLevel;
			isChangeOver = true;
			superTimeIndex = 0f;
			ChangePlanDirection(eDirectionState.up);
		}
		//✈spine动画结束调用的东西 针对本物体有效
	}
	
	void Update () {
		
		if(isPause)return;
		if(StateManger.getInstance().GameState == eGame_World_State.begin)return;
		if(StateManger.getInstance().GameState == eGame_World_State.over)return;
		if(StateManger.getInstance().GetIsDialoging()) return;
		// Input is read only while playing or in the win delay, and only after any form change and
		// the revive path have finished.
		if(StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.winDelayTime)
		{
			if(StateManger.getInstance().GetIsChangePlaneOver() && GetIsRevivePathOver())
			{
				Vector2 direction = Vector2.zero;
				int joystickID  = 1;
				direction = BXJoystick.GetLeftStickAxis(joystickID);
				bool isDpadPressed = false;
				// The d-pad gives one direction per frame, checked up, down, left, right in that
				// order. Up maps to y = -1 here.
				if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.UP,joystickID))
				{
					direction.y = -1;
					isDpadPressed = true;
				}else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.DOWN,joystickID))
				{
					direction.y = 1;
					isDpadPressed = true;
				}else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.LEFT,joystickID))
				{
					direction.x = -1;
					isDpadPressed = true;
				}else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.RIGHT,joystickID))
				{
					direction.x = 1;
					isDpadPressed = true;
				}
				
				// With no d-pad press, the arrow keys or any stick deflection is snapped to a full -1 or 1
				// on each axis, so diagonals are possible.
				if(!isDpadPressed)
				{
					if(Input.GetKey(KeyCode.UpArrow) || direction.y<0)
					{
						direction.y = -1;
					}else if(Input.GetKey(KeyCode.DownArrow) || direction.y>0)
					{
						direction.y = 1;
					}
					if(Input.GetKey(KeyCode.LeftArrow)|| direction.x<0)
					{
						direction.x = -1;
					}else if(Input.GetKey(KeyCode.RightArrow) || direction.x>0)
					{
						direction.x = 1;
					}
				}
                // L, or a button-down on A, L1 or ENTER, fires the hero skill for player two's
                // chosen plane id.
                if (Input.GetKey(KeyCode.L) ||
                    BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.A, joystickID) ||
                    BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, joystickID)||
                    BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER,joystickID))
				{
					int heroId = StateManger.getInstance().GetPlayerTwoPlaneId();
					heroSkill(eHeroType.playerTwo,heroId);
				}
				// Next come movement, the speed update, the scene-collision correction of the
				// transform and the super-form countdown.
				heroUpdateJoyKeyMove(direction);
				
				UpdateAddSpeed();	
				revisetToSceneCollision(_transform);
				updateSuperTime(eHeroType.playerTwo);
				
				//暂停
				if(Input.GetKey(KeyCode.K) || 
				   BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,joystickID)||
				   BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,joystickID))
				{
					GameUpdate.getInstance.GamePause();
					PauseSetPage.getInstacne.openPage();
				}
			}
		}
	}
	void PausePlayerTwo()
	{
		isPause = true;
		skeletonAnimation.state.TimeScale = 0;
	}
	void ResumePlayerTwo()
	{
		isPause = false;
		skeletonAnimation.state.TimeScale = 1;
	}
	void StopPlayerTwo()
	{
		isPause = true;
		skeletonAnimation.state.TimeScale = 0;
	}
	
	public void StartChangeNormalTwo(Notification note)
	{
		// The cast needs note.data to be a boxed int. Data 2 marks player two, so notes carrying 1
		// are ignored here.
		if((int)note.data != 2)return;
		currentPlaneState = ePlaneState.normal;
		fireLevel = fireLevelMax -1;
		StateManger.getInstance().PlayTwoLauncherLevel = fireLevel;
		isChangeOver = true;
		superTimeIndex = 0f;
		ChangeSmallPlaneState(false);
		// When this close animation completes, CompleteAction finishes the switch back.
		skeletonAnimation.state.SetAnimation(0,change_state_close,false);
	}
	
	public void StartChangeSuperTwo(Notification note)
	{
		// Both player numbers are handled. A plane that is already super only refreshes its timer.
		// Otherwise, play pauses through GameUpdate's method for that number, the black effect
		// shows and the open animation starts.
		if((int)note.data == 1)
		{
			if(currentPlaneState == ePlaneState.super)
			{
				superTimeIndex = superStateDelayTime;
				return;
			}
			superTimeIndex = superStateDelayTime;
			GameUpdate.getInstance.GamePauseElsePlayerOne();
			if(planeChangeBlackEffect != null)
			{
				planeChangeBlackEffect.SetActive(true);
			}
			// isChangeOver false holds updateSuperTime until CompleteAction sets it back.
			isChangeOver = false;
			skeletonAnimation.state.SetAnimation(0,change_state_open,false);
		}else if((int)note.data == 2)
		{
			if(currentPlaneState == ePlaneState.super)
			{
				superTimeIndex = superStateDelayTime;
				return;
			}
			superTimeIndex = superStateDelayTime;
			GameUpdate.getInstance.GamePauseElsePlayerTwo();
			if(planeChangeBlackEffect != null)
			{
				planeChangeBlackEffect.SetActive(true);
			}
			isChangeOver = false;
			skeletonAnimation.state.SetAnimation(0,change_state_open,false);
		}
	}
	
	public void updateSuperTime(eHeroType type)
	{
		if(currentPlaneState == ePlaneState.super && isChangeOver)
		{
			superTimeIndex -= Time.deltaTime;
			// For example, with superStateDelayTime at 10, the plane stays super about 10 s after
			// the change completes. It then posts the switch-back notification with 1 or 2 as its
			// data.
			if(superTimeIndex <= 0)
			{
				superTimeIndex = 0f;
				currentPlaneState = ePlaneState.normal;
				
				if(type == eHeroType.playerOne)
				{
					NotificationCenter.getInstance().PostNotification(this,"StartChangeNormalOne",1);
				}else if(type == eHeroType.playerTwo)
				{
					NotificationCenter.getInstance().PostNotification(this,"StartChangeNormalTwo",2);
				}
			}
		}
	}
}
