/*
 * Player one's plane. It subscribes to pause, resume, stop and form-change notifications. While
 * playing, it merges D-pad buttons, the left stick and WASD into one vector for
 * heroUpdateJoyKeyMove, then ramps speed, clamps to the screen and counts down super time. A
 * change to super starts in StartChangeSuperOne, which plays the open animation; CompleteAction
 * finishes the switch when that animation ends, and updateSuperTime later posts
 * StartChangeNormalOne.
 */
using UnityEngine;

/// <summary>
/// 玩家一飞机
/// </summary>
public class PlayerOneController : PlayerControllerBase
{
	void Start()
	{
		NotificationCenter.getInstance().AddObserver(this, "PausePlayerOne");
		NotificationCenter.getInstance().AddObserver(this, "ResumePlayerOne");
		NotificationCenter.getInstance().AddObserver(this, "StopPlayerOne");
		
		this.initData();

		NotificationCenter.getInstance().AddObserver(this, "StartChangeSuperOne");
		NotificationCenter.getInstance().AddObserver(this, "StartChangeNormalOne");
		
		_transform = transform;

		if(skeletonAnimation != null)
		{
			// The Complete handler is attached only when the skeleton is assigned at Start.
			skeletonAnimation.state.Complete += CompleteAction;
		}
	}

	/// <summary>
	/// 播放动画完毕之后的的回调函数
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	public void CompleteAction(object sender, Spine.CompleteArgs e)
	{
		// Completes the switch to super only if the plane is still normal. It resumes the other
		// actors paused by GamePauseElsePlayerOne and sets the change-over flag that Update
		// requires before control returns.
		if(skeletonAnimation.animationName.CompareTo(change_state_open) == 0)
		{
			if(currentPlaneState == ePlaneState.normal)
			{
				currentPlaneState = ePlaneState.super;
				isChangeOver = true;
				superTimeIndex = superStateDelayTime;
				
				this.ChangePlanDirection(eDirectionState.up);

				//小飞机状态也改变
				this.ChangeSmallPlaneState(true);

				GameUpdate.getInstance.GameResumeElsePlayerOne();

				StateManger.getInstance().SetIsChangePlaneOver(true);

				if(planeChangeBlackEffect != null)
				{
					planeChangeBlackEffect.SetActive(false);
				}
			}
		}
		// Finishing the close clip returns the plane to normal with fireLevel at fireLevelMax - 1,
		// for example 3 when the maximum is 4.
		if(skeletonAnimation.animationName.CompareTo(change_state_close) == 0)
		{
			currentPlaneState = ePlaneState.normal;
			fireLevel = fireLevelMax - 1;

			StateManger.getInstance().PlayOneLauncherLevel = fireLevel;

			isChangeOver = true;
			superTimeIndex = 0;
			
			this.ChangePlanDirection(eDirectionState.up);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(isPause)
		{
			return;
		}

		if(StateManger.getInstance().GameState == eGame_World_State.begin)
		{
			return;
		}

		//游戏结束则不能再次控制飞机操作
		if(StateManger.getInstance().GameState == eGame_World_State.over)
		{
			return;
		}

		if(StateManger.getInstance().GetIsDialoging())
		{
			return;
		}

		//只有在游戏中，游戏开始时间和2秒 正在对话框状态都会进入（win后的2秒延时的状态）
		if(StateManger.getInstance().GameState == eGame_World_State.playing 
		   || StateManger.getInstance().GameState == eGame_World_State.winDelayTime)
		{
			//是否判定飞机处于改变状态且处于改变之后的时间点
			if(StateManger.getInstance().GetIsChangePlaneOver() && GetIsRevivePathOver())
			{
				Vector2 joy = Vector2.zero;
				int joyId = 0;

				joy = BXJoystick.GetLeftStickAxis(joyId);

				bool isJoy = false;

				// Only one D-pad direction is taken per frame, in the order up, down, left, right.
				// Up becomes y -1 because heroUpdateJoyKeyMove treats negative y as upward.
				if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.UP, joyId))
				{
					joy.y = -1;
					isJoy = true;
				}
				else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.DOWN, joyId))
				{
					joy.y = 1;
					isJoy = true;
				}
				else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.LEFT, joyId))
				{
					joy.x = -1;
					isJoy = true;
				}
				else if(BXJoystick.GetButton(BXjoystickKey.BX_KEY.RIGHT, joyId))
				{
					joy.x = 1;
					isJoy = true;
				}

				// Snaps any stick tilt or WASD key to exactly -1 or 1, so heroUpdateJoyKeyMove
				// never takes its partial-ramp branch from this caller.
				if(!isJoy)
				{
					if(Input.GetKey(KeyCode.W) || joy.y < 0)
					{
						joy.y = -1;
					}
					else if(Input.GetKey(KeyCode.S) || joy.y > 0)
					{
						joy.y = 1;
					}
					
					if(Input.GetKey(KeyCode.A) || joy.x < 0)
					{
						joy.x = -1;
					}
					else if(Input.GetKey(KeyCode.D) || joy.x > 0)
					{
						joy.x = 1;
					}
				}
				
				// Holding J fires on each frame it is down, while the joystick buttons fire only
				// on the frame they are pressed.
				if(Input.GetKey(KeyCode.J)
				   || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.A, joyId) || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, joyId)
				   || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, joyId))
				{
					int planeId = StateManger.getInstance().GetPlayerOnePlaneId();
					
					this.heroSkill(eHeroType.playerOne, planeId);
				}

				//遥感和键盘按键控制飞机
				this.heroUpdateJoyKeyMove(joy);
				
				UpdateAddSpeed();
				
				this.revisetToSceneCollision(_transform);


				this.updateSuperTime(eHeroType.playerOne);
				
				if(Input.GetKey(KeyCode.N) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B, joyId) || 
				   BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, joyId))
				{
					GameUpdate.getInstance.GamePause();
					PauseSetPage.getInstacne.openPage();
				}

				// Holding B spawns a power prop 500 units above the plane.
				if(Input.GetKey(KeyCode.B))
				{
					GameUpdate.gamePool.InitializePropPower(_transform.position + new Vector3(0f, 500f, 0f));
				}
			}
		}
	}

	/// <summary>
	/// 玩家一暂停接受消息时间
	/// </summary>
	private void PausePlayerOne()
	{
		isPause = true;

		//此状态控制动画是否播放 0为停止播放，其他值为正常播放
		skeletonAnimation.state.TimeScale = 0;
	}

	/// <summary>
	/// 玩家一重新接受消息
	/// </summary>
	private void ResumePlayerOne()
	{
		isPause = false;
		
		//此状态控制动画是否播放 0为停止播放，其他值为正常播放
		skeletonAnimation.state.TimeScale = 1;
	}

	/// <summary>
	/// 玩家一停止接受消息
	/// </summary>
	private void StopPlayerOne()
	{
		isPause = true;
		
		//此状态控制动画是否播放 0为停止播放，其他值为正常播放
		skeletonAnimation.state.TimeScale = 0;
	}
	
	/// <summary>
	/// 外界通知改变超级状态消息
	/// 立刻变为普通状态
	/// </summary>
	/// <param name="note">Note.</param>
	public void StartChangeNormalOne(Notification note)
	{
		// Only data 1 is acted on. The state is set at once, and the close clip is played without
		// looping, so its completion also passes through CompleteAction.
		if((int)note.data == 1)
		{
			currentPlaneState = ePlaneState.normal;
			fireLevel = fireLevelMax - 1;
			StateManger.getInstance().PlayOneLauncherLevel = fireLevel;
			
			isChangeOver = true;
			superTimeIndex = 0;
			
			//小飞机状态改变
			this.ChangeSmallPlaneState(false);

			skeletonAnimation.state.SetAnimation(0, change_state_close, false);
		}
	}

	/// <summary>
	/// 外界通知改变超级状态消息
	/// 发射时立刻立刻等级加1.需要调用方执行
	/// </summary>
	/// <param name="note">Note.</param>
	public void StartChangeSuperOne(Notification note)
	{
		// Data 1 and 2 differ only in which player is left running during the transition. If the
		// plane is already super, only the timer is refilled.
		if((int)note.data == 1)
		{
			if(currentPlaneState == ePlaneState.super)
			{
				//加时长
				superTimeIndex = superStateDelayTime;
			}
			else
			{
				//开启计时转变状态
				superTimeIndex = superStateDelayTime;

				GameUpdate.getInstance.GamePauseElsePlayerOne();

				if(planeChangeBlackEffect != null)
				{
					planeChangeBlackEffect.SetActive(true);
				}

				isChangeOver = false;
				//播放动画
				skeletonAnimation.state.SetAnimation(0, change_state_open, false);
			}
		}
		else if((int)note.data == 2)
		{
			if(currentPlaneState == ePlaneState.super)
			{
				//加时长
				superTimeIndex = superStateDelayTime;
			}
			else
			{
				//开启计时转变状态
				superTimeIndex = superStateDelayTime;

				GameUpdate.getInstance.GamePauseElsePlayerTwo();

				if(planeChangeBlackEffect != null)
				{
					planeChangeBlackEffect.SetActive(true);
				}
				
				isChangeOver = false;
				//播放动画
				skeletonAnimation.state.SetAnimation(0, change_state_open, false);
			}

		}
	}

	/// <summary>
	/// 更新超级状态时间
	/// </summary>
	public void updateSuperTime(eHeroType type)
	{
		// The timer runs only after the transition ends. With superStateDelayTime 10, the
		// notification fires after 10 s of play.
		if(currentPlaneState == ePlaneState.super && isChangeOver)
		{
			superTimeIndex = superTimeIndex - Time.deltaTime;
			
			if(superTimeIndex <= 0)
			{
				superTimeIndex = 0;
				currentPlaneState = ePlaneState.normal;

				if(type == eHeroType.playerOne)
				{
					NotificationCenter.getInstance().PostNotification(this, "StartChangeNormalOne", 1);
				}
				else if(type == eHeroType.playerTwo)
				{
					NotificationCenter.getInstance().PostNotification(this, "StartChangeNormalTwo", 2);
				}
			}
		}
	}
}
