/*
 * Drives a boss through an integer state machine that subclasses fill in through virtual hooks.
 * changeState stores _state and dispatches. Each _OVER state chains at once into the next
 * IN_BATTLE state, and updateBase later promotes each IN_BATTLE state to its BATTLE state, calling
 * startBattle1, 2 or 3. The same object starts and tears down two lists of EnemyLauncherBase
 * launchers and tints its Spine renderer's materials in LateUpdate. It leaves the scene by sliding
 * down after a timed exit until it is off camera. Start must run before most methods, since it
 * caches the transform and renderer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BossBase : MonoBehaviour 
{
	/// <summary>
	/// Values 0 to 16 are the boss lifecycle, and -1 means not started; Awake puts every boss in
	/// the -1 state.
	/// </summary>
	public const int STATE_PREPARE_NOT_ACTIVATE = -1;
	public const int STATE_PREPARE_START_DELAY_TIME = 99;
	
	public const int STATE_PREPARE_IN_SCENE = 0;
	public const int STATE_PREPAER_IN_BATTLE = 1;
	public const int STATE_PREPAER_BATTLE_1 = 2;
	public const int STATE_PREPAER_BATTLE_1_OVER = 3;
	public const int STATE_PREPAER_IN_BATTLE_2 = 4;
	public const int STATE_PREPAER_BATTLE_2 = 5;
	public const int STATE_PREPAER_BATTLE_2_OVER = 6;
	public const int STATE_PREPAER_IN_BATTLE_3 = 7;
	public const int STATE_PREPAER_BATTLE_3 = 8;
	public const int STATE_PREPAER_BATTLE_3_OVER = 9;
	public const int STATE_PREPAER_BATTLE_DIE1 = 10;
	public const int STATE_PREPAER_BATTLE_DIE2 = 11;
	public const int STATE_PREPARE_VARIABLE_1 = 12;
	public const int STATE_PREPARE_VARIABLE_2 = 13;
	public const int STATE_PREPARE_OUTSCENE = 14;
	public const int STATE_PREPARE_VARIABLE_DELAY1 = 15;
	public const int STATE_PREPARE_VARIABLE_DELAY2 = 16;

	public const int STATE_PREPARE_IN_EFFECT_CENTER = 1000;	//设置待播全屏特效
	public const int STATE_IN_EFFECT_CENTER = 1001;			//淡出中间区域

	//战斗阶段的路线状态 (battle 1: 0-2, battle 2: 4-6; 3 while transforming)
	protected const int BATTLE_STATE_0 = 0;
	protected const int BATTLE_STATE_1 = 1;
	protected const int BATTLE_STATE_2 = 2;
	protected const int BATTLE_STATE_3 = 3;
	protected const int BATTLE_STATE_4 = 4;
	protected const int BATTLE_STATE_5 = 5;
	protected const int BATTLE_STATE_6 = 6;

	/// <summary>
	/// Length in seconds of one hurt flash; hurtColorTime counts down from it and is reset to it
	/// after each flash.
	/// </summary>
	public const float HURT_COLOR_TIME = 0.1f;

	private const string PAUSE_NAME = "Pause";
	private const string RESUME_NAME = "Resume";
	private const string STOP_NAME = "Stop";

	private float _hp;
	private float _hpMax;
	
	/// <summary>
	/// Launchers for battle 1 and battle 2. Each non-null entry must carry an EnemyLauncherBase
	/// component, since the loops below call it without a check.
	/// </summary>
	public List<GameObject> _battle1Launcher;
	public List<GameObject> _battle2Launcher;
	
	public float inSceneTime;
	public Transform inScenePathController;
	public float battle1PathTime;
	public Transform battle1PathController;
	public float battle2PathTime;
	public Transform battle2PathController;
	public float battle3PathTime;
	public Transform battle3PathController;
	
	public SkeletonAnimation _animation;

	/// <summary>
	/// Downward speed in units per second while in STATE_PREPARE_OUTSCENE; at 600 and a 1/60 s
	/// frame the boss moves 10 units per frame.
	/// </summary>
	public float _outMoveSpeed = 600;
	
	protected int _state;
	protected Transform _thisTransform;
	protected bool isUpdateLauncher;

	public bool _isOrienttopath;	  
	
	/// <summary>
	/// Seconds counted by updateBase after startOutTime before the exit is flagged; zero or less
	/// means the timer never fires.
	/// </summary>
	public float _outTime;
	protected float _outTimeCount;
	protected bool _isOutTime;
	protected bool _isStartOut;
	private Renderer _renderer;
	private Color _renderColor;


	private string _aniSkeletonDataName;


	private float hurtColorTime = HURT_COLOR_TIME;
	
	/// <summary>
	/// _updateColorDelayTime elapses first, then _updateColorTime, while _isUpdateColor is set; see
	/// beingColorData.
	/// </summary>
	private float _updateColorTime;
	private float _updateColorDelayTime;
	private bool _isUpdateColor;

	private bool _isStartHurtColor;


	private Color hurtColor = new Color(0.3f,0.53f,0.87f);

	/// <summary>
	/// Shared by every boss and every StarMoveTo call. It is cleared at the start of each call, so
	/// its contents only describe the most recent tween.
	/// </summary>
	private static Hashtable optionsHash = new Hashtable();
	
	private void Awake()
	{
		_state = STATE_PREPARE_NOT_ACTIVATE;
	}


	/// <summary>
	/// _animation must be set before Start, because the Spine Complete event, the skeleton data
	/// name and the renderer are all read from it. StartBase runs last, so a subclass sees these
	/// fields filled.
	/// </summary>
	private void Start ()
	{
		_thisTransform = transform;

		_animation.state.Complete += new System.EventHandler<Spine.CompleteArgs>(BossAnimationComplete);

		_aniSkeletonDataName = _animation.skeletonDataAsset.name;

		_renderer = _animation.renderer;
		StartBase();
	}

	
	private void Update()
	{
		// While paused nothing advances, including the one-frame promotion of the effect-center
		// state below.
		if( BJGameTools.getInstance().isPause() ) return;

		// STATE_PREPARE_IN_EFFECT_CENTER, set by startInCenter, only stops tweens. The next
		// unpaused frame turns it into STATE_IN_EFFECT_CENTER, which starts the move, and returns
		// so the camera-effect check cannot hold it back.
		if(_state == STATE_PREPARE_IN_EFFECT_CENTER)
		{
			changeState(STATE_IN_EFFECT_CENTER);

			return;
		}

		// During the camera effect, updateBase and updateLauncher are skipped, but LateUpdate
		// still runs the tint effects.
		if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect) return;
		
		updateBase();
		updateLauncher();
	}

	/// <summary>
	/// Tweens x and y scale linearly to the same value and keeps the current z scale.
	/// </summary>
	protected void beingScaleData( float scale,float time,float delay )
	{
		iTween.ScaleTo( gameObject,
		               iTween.Hash("scale",new Vector3(scale,scale,transform.localScale.z),
		            "time",time,
		            "delay",delay,
		            "easetype",iTween.EaseType.linear));

	}
	
	/// <summary>
	/// Rotates linearly about the z axis only, to an absolute angle.
	/// </summary>
	protected void beingAngleData( float angle,float time,float delay )
	{
		iTween.RotateTo( gameObject,
		                iTween.Hash("rotation",new Vector3(0,0,angle),
		            "time",time,
		            "delay",delay,
		            "easetype",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Counts the delay down first, and the duration only once the delay has passed. On the frame
	/// the duration drops below zero, the color is reset to white and the flag cleared, yet the
	/// loop still runs, so white is written that frame. Example: time 0.2 and delay 0.1 apply the
	/// tint from about 0.1 s to 0.3 s after beingColorData.
	/// </summary>
	protected void updateColor()
	{
		if(!_isUpdateColor) return;
		
		_updateColorDelayTime -= Time.deltaTime;
		if(_updateColorDelayTime > 0) return;
		
		_updateColorTime -= Time.deltaTime;
		
		Material[] mArray = _renderer.materials;
		
		if(_updateColorTime < 0)
		{
			_renderColor = Color.white;
			_isUpdateColor = false;
		}
		
		for(int i = 0;i < mArray.Length;i++)
		{
			mArray[i].SetColor( "_Color",_renderColor );
		}
	}

	/// <summary>
	/// Arms updateColor; a new call replaces any tint still running, including its remaining delay.
	/// </summary>
	protected void beingColorData(float time,float delay,Color color)
	{
		_updateColorTime = time;
		_updateColorDelayTime = delay;
		
		_renderColor = color;
		_isUpdateColor = true;
	}


	/// <summary>
	/// Only raises a flag. If a flash is already running, its timer is not restarted, so the flash
	/// ends at its original time.
	/// </summary>
	public void startHurtColor()
	{
		_isStartHurtColor = true;
	}

	public virtual void setCurrentHp( float hp,float hpMax )
	{

	}

	/// <summary>
	/// Writes hurtColor to every material on each frame of the flash. On the frame the timer
	/// reaches zero, each material gets hurtColor then white, so it ends white, and the timer is
	/// reset for the next flash.
	/// </summary>
	private void updateHurtColor()
	{
		if(_isStartHurtColor)
		{
			hurtColorTime -= Time.deltaTime;
			
			Material[] mArray = _renderer.materials;
			
			for(int i = 0;i < mArray.Length;i++)
			{
				mArray[i].SetColor("_Color",hurtColor);
				
				if(hurtColorTime <= 0)
				{
					mArray[i].SetColor("_Color",Color.white);
				}
			}

			if(hurtColorTime <= 0)
			{
				hurtColorTime = HURT_COLOR_TIME;
				
				_isStartHurtColor = false;
			}
		}
	}

	/// <summary>
	/// The hurt flash runs before updateColor, so when both are active and the tint's delay has
	/// passed, the beingColorData color is the one left on the materials.
	/// </summary>
	private void LateUpdate()
	{
		if( BJGameTools.getInstance().isPause() ) return;

		updateHurtColor();

		updateColor();
	}

	/// <summary>
	/// Ends battle 1 launchers on exit: active ones stop auto fire and start their die sequence,
	/// and inactive ones are destroyed at once. The list is emptied afterwards, so later loops over
	/// it find nothing.
	/// </summary>
	protected void destroyOutSceneLancher1()
	{
		if(_battle1Launcher == null) return;
		
		for(int i = 0;i < _battle1Launcher.Count;i++)
		{
			GameObject launcherObj = _battle1Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
			
			if( launcherObj.gameObject.activeSelf == true )
			{
				elb.setAutoFrie(false);
				elb.beginLauncherDie();
			}else
			{
				elb.destroyLancher();
			}

			
		}
		
		_battle1Launcher.Clear();
	}

	/// <summary>
	/// Same teardown as destroyOutSceneLancher1, for the battle 2 list.
	/// </summary>
	protected void destroyOutSceneLancher2()
	{
		if(_battle2Launcher == null) return;
		
		for(int i = 0;i < _battle2Launcher.Count;i++)
		{
			GameObject launcherObj = _battle2Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();

			if( launcherObj.gameObject.activeSelf == true )
			{
				elb.setAutoFrie(false);
				elb.beginLauncherDie();
			}else
			{
				elb.destroyLancher();
			}
		}
		
		_battle2Launcher.Clear();
	}


	/// <summary>
	/// Destroys every non-null battle 1 launcher whether active or not and, unlike the out-scene
	/// variant, leaves the list as it is.
	/// </summary>
	protected void destroyLancher1()
	{
		if(_battle1Launcher == null) return;
		
		for(int i = 0;i < _battle1Launcher.Count;i++)
		{
			GameObject launcherObj = _battle1Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
			
			elb.destroyLancher();
		}
	}

	/// <summary>
	/// Battle 2 counterpart of destroyLancher1; the list is also kept.
	/// </summary>
	protected void destroyLancher2()
	{
		if(_battle2Launcher == null) return;
		
		for(int i = 0;i < _battle2Launcher.Count;i++)
		{
			GameObject launcherObj = _battle2Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();

			elb.destroyLancher();
		}
	}

	/// <summary>
	/// Sets isUpdateLauncher before starting the launchers, which lets an overriding updateLauncher
	/// run; a null list leaves the flag unset.
	/// </summary>
	public virtual void startLauncher1()
	{
		if(_battle1Launcher == null) return;
		
		isUpdateLauncher = true;
		
		for(int i = 0;i < _battle1Launcher.Count;i++)
		{
			GameObject launcherObj = _battle1Launcher[i];

			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
			
			elb.startLauncher();
		}
	}

	/// <summary>
	/// Forwards the per-frame fire control to the battle 1 launchers only.
	/// </summary>
	public virtual void controllFireUpdate(){
		if(_battle1Launcher == null) return;
		for(int i = 0;i < _battle1Launcher.Count;i++)
		{
			GameObject launcherObj = _battle1Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
			
			elb.controllFireUpdate();
		}
	}

	/// <summary>
	/// Destroys the battle 1 launchers before starting those of battle 2; a null battle 2 list
	/// returns before either step. isUpdateLauncher keeps whatever value startLauncher1 gave it.
	/// </summary>
	public virtual void startLauncher2()
	{
		if(_battle2Launcher == null) return;
		
		destroyLancher1();

		for(int i = 0;i < _battle2Launcher.Count;i++)
		{
			GameObject launcherObj = _battle2Launcher[i];
			
			if(launcherObj == null) continue;
			
			EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
			
			elb.startLauncher();
		}
	}
	
	/// <summary>
	/// Hook for subclasses; the base version does nothing beyond the flag check.
	/// </summary>
	public virtual void updateLauncher()
	{
		if(!isUpdateLauncher) return;
		
	}
	
	/// <summary>
	/// Called at the end of Start, after the transform, the animation handler and the renderer are
	/// cached.
	/// </summary>
	public virtual void StartBase()
	{
		
	}
	
	/// <summary>
	/// Runs the exit timer, then moves the state machine: each IN_BATTLE state becomes its BATTLE
	/// state here, one Update after changeState stored it. Example: battle1End stores
	/// BATTLE_1_OVER, which changeState turns into IN_BATTLE_2 at once; on the next unpaused frame
	/// this method calls changeState(BATTLE_2) and startBattle2 runs.
	/// </summary>
	public virtual void updateBase()
	{
		// The count only grows on frames that reach updateBase, so pause and camera-effect frames
		// do not count. With _outTime 3, _isStartOut is set after 3 s of such frames and the
		// object's paused tweens are resumed.
		if(_isOutTime && _outTime > 0)
		{
			_outTimeCount += Time.deltaTime;
			if(_outTimeCount >= _outTime)
			{
				_isStartOut = true;
				_isOutTime = false;
				iTween.Resume(gameObject);
			}
		}

		
		if(_state == STATE_PREPAER_IN_BATTLE)
		{
			changeState(STATE_PREPAER_BATTLE_1);
		}else if(_state == STATE_PREPAER_IN_BATTLE_2)
		{
			changeState(STATE_PREPAER_BATTLE_2);
		}else if(_state == STATE_PREPAER_IN_BATTLE_3)
		{
			changeState(STATE_PREPAER_BATTLE_3);
		}else if(_state == STATE_PREPARE_OUTSCENE)
		{
			updateOutScene();
		}
	}

	public virtual void BossAnimationComplete(object sender,Spine.CompleteArgs e)
	{ 

	}

	public virtual void StartBoss()
	{
		changeState(STATE_PREPARE_IN_SCENE);
	}

	
	/// <summary>
	/// Stores the state before dispatching, so overrides and the recursive calls below see the new
	/// value. The effect-center states return early and skip the lifecycle branches.
	/// </summary>
	public virtual void changeState(int state)
	{
		_state = state;

		if(_state == STATE_PREPARE_IN_EFFECT_CENTER)
		{
			iTween.Stop(gameObject);

			return;
		}else if(_state == STATE_IN_EFFECT_CENTER)
		{
			startEffectCenter();

			return;
		}

		if(_state == STATE_PREPARE_IN_SCENE)
		{
			startInScene();
		}else if(_state == STATE_PREPAER_BATTLE_1_OVER)
		{
			// The _OVER states never stay in _state, because each recursive call overwrites it.
			// BATTLE_1_OVER ends as IN_BATTLE_2, and BATTLE_3_OVER ends as BATTLE_DIE1, which has
			// no branch in this class.
			changeState(STATE_PREPAER_IN_BATTLE_2);
		}else if(_state == STATE_PREPAER_BATTLE_2_OVER)
		{
			changeState(STATE_PREPAER_IN_BATTLE_3);
		}else if(_state == STATE_PREPAER_BATTLE_3_OVER)
		{
			changeState(STATE_PREPAER_BATTLE_DIE1);
		}
		else if(_state == STATE_PREPAER_BATTLE_1)
		{
			startBattle1();
		}else if(_state == STATE_PREPAER_BATTLE_2)
		{
			startBattle2();
		}else if(_state == STATE_PREPAER_BATTLE_3)
		{
			startBattle3();
		}
	}

	/// <summary>
	/// Loops the named animation on track 0, replacing whatever track 0 was playing.
	/// </summary>
	public void playAnimationByName(string actionName)
	{
		_animation.state.SetAnimation(0,actionName,true);
	}
	
	public virtual void startInScene()
	{
	}
	
	/// <summary>
	/// Subclasses call this when the entry movement finishes. Tweens are stopped before the state
	/// moves to IN_BATTLE, which updateBase turns into BATTLE_1 on the next frame.
	/// </summary>
	public virtual void inSceneEnd()
	{
		iTween.Stop(gameObject);

		changeState(STATE_PREPAER_IN_BATTLE);
	}

	public virtual void startBattle1()
	{

	}
	
	public virtual void battle1End()
	{
		iTween.Stop(gameObject);
		
		changeState(STATE_PREPAER_BATTLE_1_OVER);
	}

	public virtual void startBattle2()
	{

	}
	
	public virtual void battle2End()
	{
		iTween.Stop(gameObject);
		
		changeState(STATE_PREPAER_BATTLE_2_OVER);
	}

	public virtual void startBattle3()
	{

	}
	
	/// <summary>
	/// Unlike battle1End and battle2End, this leaves running tweens alone before moving on to the
	/// die state.
	/// </summary>
	public virtual void battle3End()
	{

		changeState(STATE_PREPAER_BATTLE_3_OVER);
	}

	public virtual void hit( float atk )
	{

	}

	/// <summary>
	/// True only while entering the scene; every battle and exit state returns false.
	/// </summary>
	public virtual bool isInScene()
	{
		if(_state == STATE_PREPARE_IN_SCENE ) return true;
		
		return false;
	}

	public virtual void changeNotActivate()
	{
		changeState(STATE_PREPARE_NOT_ACTIVATE);
	}

	//检查是否有boss剩余碰撞盒状态的机制是通过切换boss状态进行的
	//如果统一状态不是这些状态，就是有的boss有活动的碰撞盒，而其它boss没有
	//由于检查武器子弹碰撞盒的代码写在boss外面，不好修改，所以要这样做。
	public virtual bool isCol()
	{
		// Every state not listed, including the battle, out-scene and effect-center states, counts
		// as having an active collider.
		if( _state == STATE_PREPARE_IN_SCENE ||
		   _state == STATE_PREPARE_VARIABLE_1 ||
		   _state == STATE_PREPARE_VARIABLE_2 ||
		   _state == STATE_PREPARE_NOT_ACTIVATE||
		   _state == STATE_PREPARE_VARIABLE_DELAY1 ||
		   _state == STATE_PREPARE_VARIABLE_DELAY2 )
		   {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Destroys both launcher lists outright and needs an EnemyControlBase on the same object to
	/// finish the removal.
	/// </summary>
	public virtual void destroyPlane()
	{
		destroyLancher1();
		destroyLancher2();
		iTween.Stop(gameObject);
		
		EnemyControlBase ec = GetComponent<EnemyControlBase>();
		ec.destroyPlane();
	}

	/// <summary>
	/// Used when the boss leaves the camera. Launchers get the out-scene teardown, so active ones
	/// can play their die sequence, before EnemyControlBase removes the boss.
	/// </summary>
	public virtual void destoryOutScenePlane()
	{
		destroyOutSceneLancher1();
		destroyOutSceneLancher2();
		iTween.Stop(gameObject);
		
		EnemyControlBase ec = GetComponent<EnemyControlBase>();
		ec.destroyPlane();
	}

	#region notification

	
	/// <summary>
	/// Named as the onstart callback by startEffectCenter, so it runs when that tween starts. It
	/// passes the parent's world position to every iTween on this object, so the boss needs a
	/// parent.
	/// </summary>
	public virtual void iTweenStart()
	{
		foreach(iTween item in GetComponents<iTween>())
		{
			item.setParentOff(_thisTransform.parent.position);
		}
	}
	#endregion notification

	/// <summary>
	/// Starts the exit countdown from zero and clears any earlier exit flag; updateBase does the
	/// counting.
	/// </summary>
	protected virtual void startOutTime()
	{
		_isOutTime = true;
		_outTimeCount = 0;
		_isStartOut = false;
	}

	/// <summary>
	/// Subclasses poll this. Once the countdown has set _isStartOut, it stops tweens and enters
	/// STATE_PREPARE_OUTSCENE, which updateBase then services each frame.
	/// </summary>
	protected virtual void checkChangeOutScene()
	{
		if(_isStartOut)
		{
			iTween.Stop(gameObject);
			changeState(STATE_PREPARE_OUTSCENE);
		}
	}

	protected virtual void updateOutScene()
	{
		// Translate uses local space by default, so the slide follows the boss's own rotation.
		_thisTransform.Translate(0, -_outMoveSpeed * Time.deltaTime, 0);
		
		// The camera test runs only on every tenth frame, so the boss may travel up to nine more
		// frames past the edge before it is removed.
		if( Time.frameCount % 10 != 0 ) return;

		bool isDestory = GameTools.getInstance().checkOutCamera( Camera.main,gameObject );

		if( isDestory == true )
		{
			destoryOutScenePlane();
		}
	}

	public void startInCenter()  //飞机到中间全屏特效位置上
	{
		changeState(STATE_PREPARE_IN_EFFECT_CENTER);
	}

	/// <summary>
	/// Moves along a two-point path from the current position to x 0, 290 above MAP_INITIAL_Y,
	/// keeping z, over 1 s linearly. iTweenStart is the start callback and there is no completion
	/// callback; _state stays STATE_IN_EFFECT_CENTER afterwards.
	/// </summary>
	public void startEffectCenter()  //漂浮
	{
		Vector3[] paths = new Vector3[2];
		
		paths[0] = _thisTransform.position;
		paths[1] = new Vector3(0,StateManger.MAP_INITIAL_Y + 290,_thisTransform.position.z);
		
		StarMoveTo(gameObject,paths,false,false,
		           1.0f,null,
		           iTweenMoveObject.TweenType.MoveTo,
		           iTween.EaseType.linear,
		           iTween.LoopType.none,
		           "iTweenStart", string.Empty);
	}

	/// <summary>
	/// Filled in Start from the skeleton data asset; null before Start runs.
	/// </summary>
	public string getAniSkeletonDataName()
	{
		return _aniSkeletonDataName;
	}

	/// <summary>
	/// These default actions loop the standby or variable animation whose name a subclass returns;
	/// the base getters return an empty string.
	/// </summary>
	public virtual void startInSceneAction()
	{
		playAnimationByName(getActionStandby01());
	}

	public virtual void startBattle1Action()
	{
		playAnimationByName(getActionStandby01());
	}

	public virtual void startBattle2Action()
	{
		playAnimationByName(getActionStandby02());
	}
	
	public virtual void startBattle3Action()
	{
		playAnimationByName(getActionStandby03());
	}

	public virtual void startVariable()
	{
		playAnimationByName(getActionVariable());
	}

	public virtual string getActionVariable()
	{
		return string.Empty;
	}

	public virtual string getActionStandby01()
	{
		return string.Empty;
	}

	public virtual string getActionStandby02()
	{
		return string.Empty;
	}

	public virtual string getActionStandby03()
	{
		return string.Empty;
	}

	public virtual void startBossAction(int actionId)
	{
	}

	public virtual void destroyWingman()
	{
		
	}


	//path:path与gameObject的出生的点无关，所要要运动的点的集合,upToTopath每帧都更换方向,
	//moveTime:指运动这段路程的时间
	public static void StarMoveTo(GameObject gameObject, Vector3[] paths, bool isMovetopath, bool orienttopath, float moveTime, Transform looktarget, iTweenMoveObject.TweenType type, iTween.EaseType easeType, iTween.LoopType loopType, string callonstart, string callOnComplete)
	{
		// Every call rebuilds the shared hash from scratch. The moved object is also the target of
		// both callbacks, and looktarget is added only when given.
		optionsHash.Clear();

			optionsHash.Add("path", paths);
			optionsHash.Add("movetopath", isMovetopath);
			optionsHash.Add("orienttopath", orienttopath);
			optionsHash.Add("time", moveTime);
			optionsHash.Add("easetype", easeType);
			optionsHash.Add("loopType", loopType);
			optionsHash.Add("onstart", callonstart);
			optionsHash.Add("onstarttarget", gameObject);
			optionsHash.Add("oncomplete", callOnComplete);
			optionsHash.Add("oncompletetarget", gameObject);
		
		if(looktarget != null)
		{
			optionsHash.Add("looktarget",looktarget);
		}
		
		// Picks the iTween method by type. The camera fade cases take only the hash, and any other
		// value throws ArgumentException.
		switch (type)
		{
		case iTweenMoveObject.TweenType.AudioFrom:
			iTween.AudioFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.AudioTo:
				iTween.AudioTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.AudioUpdate:
				iTween.AudioUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.CameraFadeFrom:
				iTween.CameraFadeFrom(optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.CameraFadeTo:
				iTween.CameraFadeTo(optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ColorFrom:
				iTween.ColorFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ColorTo:
				iTween.ColorTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ColorUpdate:
				iTween.ColorUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.FadeFrom:
				iTween.FadeFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.FadeTo:
				iTween.FadeTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.FadeUpdate:
				iTween.FadeUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.LookFrom:
				iTween.LookFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.LookTo:
				iTween.LookTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.LookUpdate:
				iTween.LookUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.MoveAdd:
				iTween.MoveAdd(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.MoveBy:
				iTween.MoveBy(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.MoveFrom:
				iTween.MoveFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.MoveTo:
				iTween.MoveTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.MoveUpdate:
				iTween.MoveUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.PunchPosition:
				iTween.PunchPosition(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.PunchRotation:
				iTween.PunchRotation(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.PunchScale:
				iTween.PunchScale(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.RotateAdd:
				iTween.RotateAdd(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.RotateBy:
				iTween.RotateBy(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.RotateFrom:
				iTween.RotateFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.RotateTo:
				iTween.RotateTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.RotateUpdate:
				iTween.RotateUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ScaleAdd:
				iTween.ScaleAdd(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ScaleBy:
				iTween.ScaleBy(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ScaleFrom:
				iTween.ScaleFrom(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ScaleTo:
				iTween.ScaleTo(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ScaleUpdate:
				iTween.ScaleUpdate(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ShakePosition:
				iTween.ShakePosition(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ShakeRotation:
				iTween.ShakeRotation(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.ShakeScale:
				iTween.ShakeScale(gameObject, optionsHash);
				break;
			
			case iTweenMoveObject.TweenType.Stab:
				iTween.Stab(gameObject, optionsHash);
				break;
			
			default:
				throw new System.ArgumentException("Invalid tween type: " + type);
		}
	}
}
