/*
 * Drives a player plane from input. Keyboard flags or a joystick vector are turned into a
 * per-frame displacement, and the speed ramps from speedLR/speedUD toward speedEndLR/speedEndUD
 * over addSpeedTime. The class picks the Spine animation that matches the movement direction and
 * the normal or super state, keeps the plane inside pixel margins of the main camera, and fires
 * bombs while decrementing the player's bomb count. initData must run before any movement method,
 * because it caches _transform and computes the ramp deltas. The movement methods set the press
 * flags and addTime that UpdateAddSpeed then reads.
 */
using UnityEngine;

/// <summary>
/// 主角类
/// </summary>
public class PlayerControllerBase : MonoBehaviour
{
	/// <summary>
	/// 普通动作
	/// </summary>
	private const string NROMAL_ACTION_NAME = "ddddd";
	/// <summary>
	/// 改变状态的只十分比
	/// </summary>
	private const float CHANG_STATE_PER = 0.3f;

	/// <summary>
	/// Used on return to normal form, where fireLevel becomes fireLevelMax - 1 (4 gives 3).
	/// </summary>
	public int fireLevelMax = 4;
	
	/// <summary>
	/// Horizontal base speed in local units per second, multiplied by Time.deltaTime when moving.
	/// </summary>
	public float speedLR = 100f;

	public float speedUD = 177f;

	/// <summary>
	/// Seconds for the speed ramp to reach its end value; it is also the divisor for every ramp
	/// ratio, so it must be positive.
	/// </summary>
	public float addSpeedTime = 1f;

	/// <summary>
	/// 改变状态的时间，按下判定
	/// </summary>
	public float actionChangeTime = 1f;

	/// <summary>
	/// Horizontal speed actually applied this frame; it is rewritten by UpdateAddSpeed and reset to
	/// speedLR on release.
	/// </summary>
	private float speedUserLR;

	private float speedUserUD;

	/// <summary>
	/// Horizontal speed reached once the ramp completes; with speedLR 100 and speedEndLR 300 the
	/// ramp adds up to 200.
	/// </summary>
	public float speedEndLR;
	
	public float speedEndUD;
	
	/// <summary>
	/// Set once in initData as speedEndLR - speedLR; if it is negative, holding a key slows the
	/// plane down.
	/// </summary>
	private float speedAddLR;
	
	private float speedAddUD;
	
	/// <summary>
	/// Seconds the ramp has run, capped at addSpeedTime and reset to 0 when input is released.
	/// </summary>
	private float addTime;

	/// <summary>
	/// Grows while any direction is held; it is reset only when the joystick vector is zero.
	/// </summary>
	private float actionTime;

	private bool IsKeyLRPress;

	private bool IsKeyUDPress;

	/// <summary>
	/// Remaining seconds of super form, counted down by the subclass.
	/// </summary>
	protected float superTimeIndex;
	
	protected float normalPlaneZ;

	/// <summary>
	/// 飞机转变黑块出场特效
	/// </summary>
	protected GameObject planeChangeBlackEffect;

	protected Vector2 curPos = new Vector2(0, 0);
	protected Vector2 lastPos = new Vector2(0, 0);
	/// <summary>
	/// Chooses between the normal_* and super_* animation names in GetActionName.
	/// </summary>
	protected ePlaneState currentPlaneState = ePlaneState.normal;
	/// <summary>
	/// Last animation name sent to Spine; SetPlanAniAction compares against it so it does not
	/// restart a looping animation.
	/// </summary>
	protected string currentActionName = string.Empty;

	
	protected string normal_state = "plane_in";
	protected string normal_left = "plane_left";
	protected string normal_right = "plane_right";
	
	/// <summary>
	/// Transition animations into and out of super form; the subclass's completion callback tests
	/// for these names.
	/// </summary>
	protected string change_state_open = "plane_in_super_open";
	protected string change_state_close = "plane_in_super_guan";
	
	protected string super_state = "plane_in_super";
	protected string super_left = "plane_left_super";
	protected string super_right = "plane_right_super";
	
	protected Transform _transform;
	protected bool isChangeOver = true;

	public SkeletonAnimation skeletonAnimation;

	/// <summary>
	/// Set by pause and stop notifications in the subclass; Update returns at once while it is
	/// true.
	/// </summary>
	protected bool isPause;

	protected string testAction = "animation";

	/// <summary>
	/// 飞机变换时的临时存储值
	/// </summary>
	private string tempState;

	/// <summary>
	/// Pixel margins kept between the plane and the left/right and top/bottom screen edges.
	/// </summary>
	private float screenLR = 50f;
	private float screenUD = 50f;

	/// <summary>
	/// Only this name is matched in ChangeAnimationAction; the other two names are not compared.
	/// </summary>
	private string liaoJiOneName = "player_LiaoJi_01";
	private string liaoJiTwoName = "player_LiaoJi_02";
	private string liaoJiThreeName = "player_LiaoJi_03";

	private string normal_action_name = "LiaoJi_in";
	private string super_action_name = "LiaoJi_in_super";

	/// <summary>
	/// Seconds of super form granted whenever the change to super is requested.
	/// </summary>
	public float superStateDelayTime;
	
	public int fireLevel;

	/// <summary>
	/// 设置是否复活路线结束
	/// </summary>
	/// <param name="isOver">If set to <c>true</c> is over.</param>
	public void SetIsRevivePathOver(bool isOver)
	{
		this.isRevivePathOver = isOver;
	}

	/// <summary>
	/// 获取是否复活路线结束
	/// </summary>
	/// <returns><c>true</c>, if is revive path over was gotten, <c>false</c> otherwise.</returns>
	public bool GetIsRevivePathOver()
	{
		return isRevivePathOver;
	}

	/// <summary>
	/// 设置当前飞机的状态
	/// </summary>
	/// <param name="tempState">Temp state.</param>
	public void SetCurrentPlaneState(ePlaneState tempState)
	{
		this.currentPlaneState = tempState;
	}

	/// <summary>
	/// 获取当前飞机状态
	/// </summary>
	/// <returns>The current plane state.</returns>
	public ePlaneState GetCurrentPlaneState()
	{
		return this.currentPlaneState;
	}

	/// <summary>
	/// 设置是否当前变换状态过程结束
	/// </summary>
	/// <param name="isOver">If set to <c>true</c> is over.</param>
	public void SetIsChangeOver(bool isOver)
	{
		isChangeOver = isOver;
	}
	
	/// <summary>
	/// 获取当前变换状态过程是否结束
	/// </summary>
	/// <returns><c>true</c>, if is change over was gotten, <c>false</c> otherwise.</returns>
	public bool GetIsChangeOver()
	{
		return isChangeOver;
	}
	
	/// <summary>
	/// 增加速度
	/// </summary>
	public void UpdateAddSpeed()
	{
		// The left/right and up/down speeds share one addTime. Example: speedLR 100, speedAddLR
		// 200, addSpeedTime 1, after 0.5 s held gives bili 0.5 and a speed of 200.
		if(IsKeyLRPress || IsKeyUDPress)
		{
			addTime += Time.deltaTime;
			actionTime += Time.deltaTime;
			// Capping addTime keeps bili at most 1, so the speed never passes speedEnd.
			if(addTime > addSpeedTime)
			{
				addTime = addSpeedTime;
			}
			float bili = addTime/addSpeedTime;

			if(IsKeyLRPress )
			{
				speedUserLR = speedLR + speedAddLR * bili;
			}


			if(IsKeyUDPress)
			{
				speedUserUD = speedUD + speedAddUD * bili;
			}
		}
	}

	/// <summary>
	/// 初始化参数
	/// </summary>
	public void initData()
	{
		// Starts from the base speeds; the ramp deltas depend on the end-speed fields as set at
		// this moment.
		speedUserLR = speedLR;
		speedUserUD = speedUD;
		speedAddLR = speedEndLR - speedUserLR;
		speedAddUD = speedEndUD - speedUserUD;
		
		// The movement methods write through _transform, so this call must come before them.
		_transform = transform;
		this.ChangePlanDirection(eDirectionState.up);

		// The scene's black effect is fetched once and hidden until a change to super form.
		if(planeChangeBlackEffect == null)
		{
			// The scene's black effect is fetched once and kept hidden until a change to super
			// form.
			planeChangeBlackEffect = BJGameTools.getInstance().getPlaneChangeBlackEffect();
			planeChangeBlackEffect.SetActive(false);
		}
		
		isChangeOver = true;
		fireLevel = 0;
		
		

	}


	/// <summary> 获取飞机的状态
	/// 获取飞机的状态
	/// </summary>
	/// <returns>The action name.</returns>
	/// <param name="dir">Dir.</param>
	public string GetActionName(eDirectionState dir)
	{
		// Up, down and normal all map to the forward animation; only left and right have their own
		// clips.
		switch(dir)
		{
		case eDirectionState.normal:
			if(currentPlaneState == ePlaneState.normal)
			{
				tempState = normal_state;
			}
			else
			{
				tempState = super_state;
			}
			break;
		case eDirectionState.up:
		case eDirectionState.down:
			if(currentPlaneState == ePlaneState.normal)
			{
				tempState = normal_state;
			}
			else
			{
				tempState = super_state;
			}
			break;
		case eDirectionState.left:
			if(currentPlaneState == ePlaneState.normal)
			{
				tempState = normal_left;
			}
			else
			{
				tempState = super_left;
			}
			break;
		case eDirectionState.right:
			if(currentPlaneState == ePlaneState.normal)
			{
				tempState = normal_right;
			}
			else
			{
				tempState = super_right;
			}
			break;

		}
		
		return tempState;
	}
	
	/// <summary> 播放动画
	/// 播放动画
	/// </summary>
	/// <param name="actionName">Action name.</param>
	public void SetPlanAniAction(string actionName)
	{
		// Skipping an unchanged name stops the looped clip from restarting every frame.
		if(skeletonAnimation != null && actionName != null && !currentActionName.Equals(actionName))
		{
			currentActionName = actionName;
			// Plays on track 0 with looping on, replacing the current clip.
			skeletonAnimation.state.SetAnimation(0, currentActionName, true);
		}
	}

	/// <summary> 根据方向改变播放动画
	/// 根据方向改变播放动画
	/// </summary>
	/// <param name="dir">Dir.</param>
	public void ChangePlanDirection(eDirectionState dir)
	{
		this.SetPlanAniAction(GetActionName(dir));
	}



	/// <summary>
	/// 修正到屏幕范围
	/// 
	/// 修正像素值
	/// 
	/// </summary>
	/// <param name="_transform">_transform.</param>
	public void revisetToSceneCollision(Transform _transform)
	{
		// Each edge check converts the position to screen pixels again, because an earlier
		// correction may already have moved the plane. Example: pixelWidth 1920 with screenLR 50,
		// so x 30 becomes 50 and x 1900 becomes 1870.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(_transform.position);
		
		if(screenPos.x <= screenLR)
		{
			float tempRx = Mathf.Clamp(screenPos.x, screenLR, Camera.main.pixelWidth);
			
			_transform.position = Camera.main.ScreenToWorldPoint(new Vector3(tempRx, screenPos.y, screenPos.z));
		}
		
		// Only the upper bound of this Clamp can bind here, because the check above guarantees x
		// is at least pixelWidth - screenLR.
		Vector3 screenPos2 = Camera.main.WorldToScreenPoint(_transform.position);
		if(screenPos2.x >= Camera.main.pixelWidth - screenLR)
		{
			float tempLx = Mathf.Clamp(screenPos2.x, 0, Camera.main.pixelWidth - screenLR);
			
			_transform.position = Camera.main.ScreenToWorldPoint(new Vector3(tempLx, screenPos2.y, screenPos2.z));
		}
		
		// Screen y grows upward, so this branch handles the top margin.
		Vector3 screenPos3 = Camera.main.WorldToScreenPoint(_transform.position);
		if(screenPos3.y > Camera.main.pixelHeight - screenUD)
		{
			float tempRy = Mathf.Clamp(screenPos3.y, 0, Camera.main.pixelHeight - screenUD);
			
			_transform.position = Camera.main.ScreenToWorldPoint(new Vector3(screenPos3.x, tempRy, screenPos3.z));
		}
		
		Vector3 screenPos4 = Camera.main.WorldToScreenPoint(_transform.position);
		if(screenPos4.y < screenUD)
		{
			float tempLy = Mathf.Clamp(screenPos4.y, screenUD, Camera.main.pixelHeight);
			
			_transform.position = Camera.main.ScreenToWorldPoint(new Vector3(screenPos4.x, tempLy, screenPos3.z));
		}
	}


	/// <summary>
	/// 改变小飞机的状态
	/// </summary>
	/// <param name="isSuper">If set to <c>true</c> is super.</param>
	public void ChangeSmallPlaneState(bool isSuper)
	{
		// Expects a child "small_item" holding three named children. Only the first of them that
		// is active in the hierarchy gets its animation changed.
		GameObject body = this.gameObject.transform.FindChild("small_item").gameObject;
		GameObject leftObj = body.transform.FindChild("small_item_one").gameObject;
		GameObject upObj = body.transform.FindChild("small_item_two").gameObject;
		GameObject rightObj = body.transform.FindChild("small_item_three").gameObject;

		if(leftObj.activeInHierarchy)
		{
			this.ChangeAnimationAction(leftObj, isSuper);
		}
		else if(upObj.activeInHierarchy)
		{
			this.ChangeAnimationAction(upObj, isSuper);
		}
		else if(rightObj.activeInHierarchy)
		{
			this.ChangeAnimationAction(rightObj, isSuper);
		}
	}

	/// <summary>
	/// 对目标的子飞机进行变换状态
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="isSuper">If set to <c>true</c> is super.</param>
	private void ChangeAnimationAction(GameObject target, bool isSuper)
	{
		// Searches exactly two levels below target; deeper or shallower matches are ignored.
		foreach(Transform t in target.transform)
		{
			foreach(Transform tt in t)
			{
				if(tt.gameObject.name.CompareTo(liaoJiOneName) == 0)
				{
					SkeletonAnimation liaoJiAnimation = tt.gameObject.GetComponent<SkeletonAnimation>();

					if(isSuper)
					{
						// Loops the super or normal clip on track 0 of every matching child.
						liaoJiAnimation.state.SetAnimation(0, super_action_name, true);
					}
					else
					{
						liaoJiAnimation.state.SetAnimation(0, normal_action_name, true);
					}
				}
			}
		}
	}

	/// <summary>
	/// 玩家一键盘抬起执行
	/// </summary>
	public void PlayerKeyUpOne()
	{
		// Resets only when the released key was the last of the four held. The key flags come from
		// updateKeyMovePlayerOne earlier in the same call.
		if(Input.GetKeyUp(KeyCode.W) && !keyS && !keyA && !keyD)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			// Setting a name that matches none of the direction clips forces SetPlanAniAction to
			// play the normal clip again, even if it was the last one set.
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		if(Input.GetKeyUp(KeyCode.S) && !keyW && !keyA && !keyD)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		
		if(Input.GetKeyUp(KeyCode.A) && !keyS && !keyW && !keyD)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		if(Input.GetKeyUp(KeyCode.D) && !keyW && !keyS && !keyA)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
	}

	/// <summary>
	/// 玩家二键盘抬起执行
	/// </summary>
	public void PlayerKeyUpTwo()
	{
		// Same release handling as PlayerKeyUpOne, using the arrow keys and the second set of key
		// flags.
		if(Input.GetKeyUp(KeyCode.UpArrow) && !keyS2 && !keyA2 && !keyD2)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		if(Input.GetKeyUp(KeyCode.DownArrow) && !keyW2 && !keyA2 && !keyD2)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		
		if(Input.GetKeyUp(KeyCode.LeftArrow) && !keyS2 && !keyW2 && !keyD2)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
		if(Input.GetKeyUp(KeyCode.RightArrow) && !keyW2 && !keyS2 && !keyA2)
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			currentActionName = NROMAL_ACTION_NAME;
			this.ChangePlanDirection(eDirectionState.normal);
		}
	}
	
	private bool isRevivePathOver;

	/// <summary>
	/// 玩家一键盘移动
	/// </summary>
	/// <param name="type">玩家类型</param>
	public void updateKeyMovePlayerOne(eHeroType type)
	{

		// Reads WASD into the key flags, then chooses a displacement. Only a single key or one
		// vertical plus one horizontal key moves the plane; opposing keys or three keys give no
		// movement.
		float yValue = 0;
		float xValue = 0;
		
		if(Input.GetKey(KeyCode.W))
		{
			keyW = true;
			IsKeyUDPress = true;
		}
		else
		{
			keyW = false;
		}
		if(Input.GetKey(KeyCode.A))
		{
			keyA = true;
			IsKeyLRPress = true;
		}
		else
		{
			keyA = false;
		}

		if(Input.GetKey(KeyCode.S))
		{
			keyS = true;
			IsKeyUDPress = true;
		}
		else
		{
			keyS = false;
		}
		if(Input.GetKey(KeyCode.D))
		{
			keyD = true;
			IsKeyLRPress = true;
		}
		else
		{
			keyD = false;
		}

		//方向修改动作时间控制
		float index = addTime/addSpeedTime;

		if(keyW && !keyA && !keyS && !keyD)
		{
			yValue = Time.deltaTime * speedUserUD;

			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.up);
			}
		}
		else if(keyS && !keyA && !keyW && !keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.down);
			}
		}
		else if(keyA && !keyS && !keyW && !keyD)
		{
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyD && !keyS && !keyW && !keyA)
		{
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		else if(keyW && keyA && !keyS && !keyD)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyW && !keyA && !keyS && keyD)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}

		else if(keyS && keyA && !keyW && !keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyS && !keyA && !keyW && keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}

		// The bomb count drops only when FireBomb reports success; otherwise it is left unchanged.
		if(Input.GetKey(KeyCode.J) && StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum > 0)
		{
			if(BombManager.getInstance.FireBomb(type, StateManger.getInstance().GetPlayerOnePlaneId()))
			{
				StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum -- ;
				combatUIPage.getInstacne.setP1InsuranceValue(StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum);
			}
		}

		// Runs after the key flags are refreshed so the release check sees this frame's held keys.
		this.PlayerKeyUpOne();

		// Moves in local space with no screen clamping; callers clamp separately.
		_transform.localPosition = (_transform.localPosition) + new Vector3(xValue, yValue, 0f);
	}

	/// <summary>
	/// 玩家二键盘移动
	/// </summary>
	/// <param name="type">玩家类型</param>
	public void updateKeyMovePlayerTwo(eHeroType type)
	{

		float yValue = 0;
		float xValue = 0;
		
		if(Input.GetKey(KeyCode.UpArrow))
		{
			keyW2 = true;
			IsKeyUDPress = true;
		}
		else
		{
			keyW2 = false;
		}
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			IsKeyLRPress = true;
			keyA2 = true;
		}
		else
		{
			keyA2 = false;
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			IsKeyUDPress = true;
			keyS2 = true;
		}
		else
		{
			keyS2 = false;
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			keyD2 = true;
			IsKeyLRPress = true;
		}
		else
		{
			keyD2 = false;
		}
		
		//方向修改动作时间控制
		float index = addTime/addSpeedTime;
		
		if(keyW2 && !keyA2 && !keyS2 && !keyD2)
		{
			yValue = Time.deltaTime * speedUserUD;
			
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.up);
			}
		}
		else if(keyS2 && !keyA2 && !keyW2 && !keyD2)
		{
			yValue = -Time.deltaTime * speedUserUD;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.down);
			}
		}
		else if(keyA2 && !keyS2 && !keyW2 && !keyD2)
		{
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyD2 && !keyS2 && !keyW2 && !keyA2)
		{
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		else if(keyW2 && keyA2 && !keyS2 && !keyD2)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyW2 && !keyA2 && !keyS2 && keyD2)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		
		else if(keyS2 && keyA2 && !keyW2 && !keyD2)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyS2 && !keyA2 && !keyW2 && keyD2)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(index > CHANG_STATE_PER)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		
		if(Input.GetKey(KeyCode.Keypad0) && StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum > 0)
		{
			if(BombManager.getInstance.FireBomb(type, StateManger.getInstance().GetPlayerTwoPlaneId()))
			{
				StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum -- ;
				combatUIPage.getInstacne.setP2InsuranceValue(StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum);
			}
		}
		
		this.PlayerKeyUpTwo();
		
		_transform.localPosition = (_transform.localPosition) + new Vector3(xValue, yValue, 0f);
	}

	/// <summary>
	/// 英雄技能
	/// </summary>
	/// <param name="heroType">Hero type.</param>
	/// <param name="planeId">Plane identifier.</param>
	public void heroSkill(eHeroType heroType, int planeId)
	{
		// Does nothing unless the game logic allows the hero to fire. The count is read,
		// decremented and written back, then shown on that player's UI slot.
		if(!GameLogicManager.getInstance.isHeroFireLauncher())
		{
			return;
		}

		int count = StateManger.getInstance().GetCurrentPlayerItemData(heroType).propBreakerNum;
		
		if(count > 0)
		{
			if(BombManager.getInstance.FireBomb(heroType, planeId))
			{
				count-- ;

				StateManger.getInstance().GetCurrentPlayerItemData(heroType).propBreakerNum = count;

				switch(heroType)
				{
				case eHeroType.playerOne:
					combatUIPage.getInstacne.setP1InsuranceValue(count);
					break;
				case eHeroType.playerTwo:
					combatUIPage.getInstacne.setP2InsuranceValue(count);
					break;
				}
			}
		}
	}

	/// <summary>
	/// 遥感 和 键盘混合控制  否则无法同时控制键盘和遥感
	/// </summary>
	/// <param name="p">P.</param>
	public void heroUpdateJoyKeyMove(Vector2 p)
	{
		// Clears all press and key flags first, so this frame's state comes only from p and never
		// from the keyboard paths.
		IsKeyUDPress = false;
		IsKeyLRPress = false;

		keyW = false;
		keyS = false;
		keyA = false;
		keyD = false;

		// A centered input resets the ramp, actionTime and speeds, and asks for the normal
		// animation.
		if((p.x == 0f && p.y == 0f))
		{
			IsKeyUDPress = false;
			IsKeyLRPress = false;
			addTime = 0;
			actionTime = 0;
			speedUserUD = speedUD;
			speedUserLR = speedLR;
			this.ChangePlanDirection(eDirectionState.normal);
			
			return;
		}

		//计算绝对值
		float keyXAbs = Mathf.Abs(p.x);
		float keyYAbs = Mathf.Abs(p.y);
		
		// A magnitude below 0.51 sets the ramp directly: |x| 0.4 with addSpeedTime 1 gives addTime
		// 0.4, or 40 percent of the extra speed. When both axes are below the threshold, the y
		// value wins.
		if(keyXAbs > 0)
		{
			IsKeyLRPress = true;

			if(keyXAbs < 0.51f)
			{
				addTime = (keyXAbs/1f) * addSpeedTime;
			}
		}
		if(keyYAbs > 0)
		{
			IsKeyUDPress = true;

			if(keyYAbs < 0.51f)
			{
				addTime = (keyYAbs/1f) * addSpeedTime;
			}
		}
		
		float yValue = 0;
		float xValue = 0;
		
		// A negative y counts as up here; keyW leads to a positive y displacement below.
		if(p.y < 0)
		{
			keyW = true;
		}
		else if(p.y > 0)
		{
			keyS = true;
		}
		
		if(p.x < 0)
		{
			keyA = true;
		}
		else if(p.x > 0)
		{
			keyD = true;
		}
		
		//方向修改动作时间控制
		float index = addTime/addSpeedTime;
		
		if(keyW && !keyA && !keyS && !keyD)
		{
			yValue = Time.deltaTime * speedUserUD;
			
			// The joystick path waits on actionTime against actionChangeTime instead of the ramp
			// ratio used by the keyboard paths.
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.up);
			}
		}
		else if(keyS && !keyA && !keyW && !keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.down);
			}
		}
		else if(keyA && !keyS && !keyW && !keyD)
		{
			xValue = -Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyD && !keyS && !keyW && !keyA)
		{
			xValue = Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		else if(keyW && keyA && !keyS && !keyD)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyW && !keyA && !keyS && keyD)
		{
			yValue = Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		
		else if(keyS && keyA && !keyW && !keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = -Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.left);
			}
		}
		else if(keyS && !keyA && !keyW && keyD)
		{
			yValue = -Time.deltaTime * speedUserUD;
			xValue = Time.deltaTime * speedUserLR;
			if(actionTime > actionChangeTime)
			{
				this.ChangePlanDirection(eDirectionState.right);
			}
		}
		
		// The field is reused for the offset each frame instead of building a new vector.
		_moveAddValue.x = xValue;
		_moveAddValue.y = yValue;
		_moveAddValue.z = 0;
		
		_transform.localPosition = (_transform.localPosition) + _moveAddValue;
	}

	/// <summary>
	/// 飞机需要移动的速度
	/// </summary>
	private Vector3 _moveAddValue = Vector3.zero;



	/// <summary>
	/// Held-key states from the latest movement call; the key-up checks and the joystick path both
	/// read and write them.
	/// </summary>
	private bool keyW;
	private bool keyA;
	private bool keyS;
	private bool keyD;

	private bool keyW2;
	private bool keyA2;
	private bool keyS2;
	private bool keyD2;


}
