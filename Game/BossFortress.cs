/*
 * Runs a two-phase boss fight. After an entrance tween and transformation animation, the boss
 * roams a graph of pre-built movement paths in battle 1. When health falls to half it deforms and
 * stops battle 1, and battle 2 runs its own path graph once startBattle2 is called. StartBase
 * builds the path components for both battles from the inspector arrays. updateBase uses
 * Time.deltaTime, so it runs per frame; it routes on _state to updateBattle1 or updateBattle2,
 * which poll the current path and advance _battleState through changeBattleState, where the next
 * path index is chosen. Action ids stored on paths are dispatched by startBossAction to open the
 * mask and spawn wingmen, or to fire and stop the two guns.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class BossFortress : BossBase
{
	/// <summary>
	/// 出场动画标识.
	/// </summary>
	private const string BOSS_ACTION_NAME_VARIABLE = "Variable01";
	/// <summary>
	/// Variable02 is the deformation played at half health; Standby01 plays during the entrance,
	/// Standby02 after the first transformation and Standby03 after deformation.
	/// </summary>
	private const string BOSS_ACTION_NAME_VARIABLE02 = "Variable02";
	private const string BOSS_ACTION_NAME_STANDBY01 = "Standby01";
	private const string BOSS_ACTION_NAME_STANDBY02 = "Standby02";
	private const string BOSS_ACTION_NAME_STANDBY03 = "Standby03";

    /// <summary>
    /// "open" is played on the mask when wingmen are released, and BossMaskComplete follows it with
    /// "guan".
    /// </summary>
    private const string BOSS_MASK_ACTION_NAME_GUAN = "guan";
    private const string BOSS_MASK_ACTION_NAME_OPEN = "open";

	private const string BOSS_ROCKET_ACTION_NAME = "animation";

	/// <summary>
	/// Set once deformation has started, so setCurrentHp triggers startDeformation a single time.
	/// </summary>
	private bool _isVariable;
	private bool _isVariable2;

	private const int BOSS_BUTTLE1_PATH_ID_0 = 0;
	private const int BOSS_BUTTLE1_PATH_ID_1 = 1;
	private const int BOSS_BUTTLE1_PATH_ID_2 = 2;
	private const int BOSS_BUTTLE1_PATH_ID_3 = 3;
	private const int BOSS_BUTTLE1_PATH_ID_4 = 4;
	private const int BOSS_BUTTLE1_PATH_ID_5 = 5;
	private const int BOSS_BUTTLE1_PATH_ID_6 = 6;
	private const int BOSS_BUTTLE1_PATH_ID_7 = 7;
	private const int BOSS_BUTTLE1_PATH_ID_8 = 8;
    /// <summary>
    /// Indexed by path index, so each array needs at least as many entries as battle1PathsObj.
    /// battle1Time[i] goes to every launcher on path i and to setData, and battle1MoveTime[i] goes
    /// to setData only.
    /// </summary>
    public float[] battle1Time;
	public float[] battle1MoveTime;
	public Transform[] battle1PathsObj;
    private BossPath[] _battle1Paths;

    private const int BOSS_BUTTLE2_PATH_ID_0 = 0;
	private const int BOSS_BUTTLE2_PATH_ID_1 = 1;
	private const int BOSS_BUTTLE2_PATH_ID_2 = 2;
	private const int BOSS_BUTTLE2_PATH_ID_3 = 3;
	private const int BOSS_BUTTLE2_PATH_ID_4 = 4;
	private const int BOSS_BUTTLE2_PATH_ID_5 = 5;
	private const int BOSS_BUTTLE2_PATH_ID_6 = 6;
	private const int BOSS_BUTTLE2_PATH_ID_7 = 7;
	private const int BOSS_BUTTLE2_PATH_ID_8 = 8;
	private const int BOSS_BUTTLE2_PATH_ID_9 = 9;
	public float[] battle2Time;
	public float[] battle2MoveTime;
	public Transform[] battle2PathsObj;
	private BossPath[] _battle2Paths;

	private const int BOSS_BUTTLE3_PATH_ID_0 = 0;
	private const int BOSS_BUTTLE3_PATH_ID_1 = 1;
	private const int BOSS_BUTTLE3_PATH_ID_2 = 2;
	private const int BOSS_BUTTLE3_PATH_ID_3 = 3;
	private const int BOSS_BUTTLE3_PATH_ID_4 = 4;
	private const int BOSS_BUTTLE3_PATH_ID_5 = 5;
	private const int BOSS_BUTTLE3_PATH_ID_6 = 6;
	private const int BOSS_BUTTLE3_PATH_ID_7 = 7;
	private const int BOSS_BUTTLE3_PATH_ID_8 = 8;

	private const int BUTTLE1_BEGINE = 0;
	private const int BUTTLE1_FRIE_1 = 1;
	private const int BUTTLE1_FRIE_CHANGE_FRIE = 2;

	private const int BUTTLE2_MOVE_CENTER = 3;
	private const int BUTTLE2_BEGINE = 4;
	private const int BUTTLE2_FRIE_1 = 5;
	private const int BUTTLE2_FIRE_CHANGE_FRIE = 6;

	private const int BUTTLE3_MOVE_CENTER = 7;
	private const int BUTTLE3_BEGINE = 8;
	private const int BUTTLE3_FRIE_1 = 9;
	private const int BUTTLE3_FIRE_CHANGE_FRIE = 10;

    public GameObject _mapScrollChangePoint;

    public SkeletonAnimation _boosMask;

	public Boss7Gun _gunL;
	public Boss7Gun _gunR;

	public List<GameObject> _freePlanes;
	/// <summary>
	/// Clones made by freePlane, kept so destroyWingman can remove them.
	/// </summary>
	private List<GameObject> _fireWingman = new List<GameObject>();

	/// <summary>
	/// Seconds accumulated in STATE_PREPARE_VARIABLE_DELAY1; the phase ends after
	/// _variableDelayTime, which is one second.
	/// </summary>
	private float _variableDelayCount = 0;
	private float _variableDelayTime = 1;

	private int _battlePathIndex;

	/// <summary>
	/// Sub-state of the running battle: 0, 1 and 2 drive battle 1, and 4, 5 and 6 drive battle 2.
	/// </summary>
	private int _battleState;

	/// <summary>
	/// Index into whichever path array is active; battle 1 and battle 2 share it.
	/// </summary>
	private int _battleMoveIndex;

	/// <summary>
	/// Left uninitialised, so its value is 0, which keeps the three action ids 0, 1 and 2 distinct
	/// for startBossAction.
	/// </summary>
	private int START_BOSS_ACTION_FREE_PLANE;
	private int STATE_BOSS_ACTION_GUN_FIRE = 1; //机炮开火.
	private int STATE_BOSS_ACTION_GUN_CLOSE = 2; //机炮关闭.

	//删除战斗飞机列表
	public override void destroyWingman ()
	{
		// Entries whose objects were already destroyed test false in Unity and are skipped, but
		// the list is still cleared afterwards.
		for (int i = 0; i < _fireWingman.Count; i++) {
			GameObject g = _fireWingman [i];
			if (g) {
				Destroy (g);
			}
		}
		_fireWingman.Clear ();
	}

	public override void StartBase ()
	{
		// Paths must exist before any battle starts, because changeBattleState indexes these
		// arrays directly.
		initBattle1Path ();
		initBattle2Path ();

        _boosMask.state.Complete += BossMaskComplete;

        // The mask stays hidden until showMaks runs after the entrance.
        _boosMask.gameObject.SetActive(false);
	}

    public void BossMaskComplete(object sender, Spine.CompleteArgs e)
    {
        // Only the end of "open" is handled, so when "guan" finishes nothing follows and the mask
        // does not loop.
        if (BOSS_MASK_ACTION_NAME_OPEN.Equals(_boosMask.animationName))
        {
            _boosMask.state.SetAnimation(0, BOSS_MASK_ACTION_NAME_GUAN, false);
        }
    }

	public void BossGunComplete (object sender, Spine.CompleteArgs e)
	{

	}

	public void BossRocketComplete (object sender, Spine.CompleteArgs e)
	{

	}

	public override void BossAnimationComplete (object sender, Spine.CompleteArgs e)
	{
		// The end of the entrance transformation arms the boss: the collider is enabled and hero
		// fire, which startInScene switched off, comes back on.
		if(BOSS_ACTION_NAME_VARIABLE.Equals(_animation.animationName)){
			changeState(STATE_PREPAER_IN_BATTLE);
			BoxCollider2D boxCollider = gameObject.collider2D.GetComponent<BoxCollider2D>();
			boxCollider.enabled = true;
			GameLogicManager.getInstance.setHeroFireLauncher(true);
			playAnimationByName(BOSS_ACTION_NAME_STANDBY02);
		}else if(BOSS_ACTION_NAME_VARIABLE02.Equals(_animation.animationName)){
			playAnimationByName(BOSS_ACTION_NAME_STANDBY03);
			changeState(STATE_PREPAER_BATTLE_1_OVER);
			GameUpdate.getInstance.setClearEnemyBullet(false);
		}
	}

	//播放开始动画.
	public override void startInScene ()
	{
		// Hero fire stays off until BossAnimationComplete sees Variable01 finish.
		GameLogicManager.getInstance.setHeroFireLauncher(false);
		playAnimationByName(BOSS_ACTION_NAME_STANDBY01);
		//播放动画.
		iTweenPathController ip = inScenePathController.GetComponent<iTweenPathController>();
		Vector3[] paths = ip.getPaths();
		// The tween follows the in-scene path linearly over inSceneTime and names inSceneEnd as
		// its completion callback.
		StarMoveTo(gameObject,paths,false,_isOrienttopath,inSceneTime,null,iTweenMoveObject.TweenType.MoveTo,iTween.EaseType.linear,iTween.LoopType.none,"iTweenStart","inSceneEnd");
		AutoPlayManage.getInstance().playBossInScene();
	}

	//开始动画结束.
	public override void inSceneEnd ()
	{
        // Stops the entrance movement tween before the transformation animation starts.
        iTween.Stop(gameObject,"move");
		playAnimationByName(BOSS_ACTION_NAME_VARIABLE);
		// The mask appears HURT_COLOR_TIME seconds after the transformation begins.
		Invoke("showMaks", HURT_COLOR_TIME);
	}

	private void showMaks ()
	{
		_boosMask.gameObject.SetActive(true);
	}
	//开始战斗1.
	public override void startBattle1 ()
	{
		startLauncher1();
		initBattle1();
	}

	//开始战斗2.
	public override void startBattle2 ()
	{
		startLauncher2();
		initBattle2();
	}

	//开始战斗3.
	public override void startBattle3 ()
	{
	}
	
	/// <summary>
	/// Entering DELAY1 starts the one-second bullet-clearing wait in updateBase, which then begins
	/// the variable phase.
	/// </summary>
	public void battle2MoveCenterEnd ()
	{
        //变形过程.
		changeState(STATE_PREPARE_VARIABLE_DELAY1);
	}

	public override void updateBase ()
	{
		base.updateBase ();
		// DELAY2 and BATTLE_3 have no per-frame work here.
		if(_state == STATE_PREPARE_VARIABLE_DELAY1){
			//循环延迟.
            GameUpdate.getInstance.DestroyInScreenEnemyBullet();
			_variableDelayCount += Time.deltaTime;
			if (_variableDelayCount >= _variableDelayTime) {
				// The counter is reset so a later delay starts from zero. At 60 fps the condition
				// is met after about 60 frames.
				_variableDelayCount = 0;
				changeState(STATE_PREPARE_VARIABLE_1);
				startVariable();
				GameUpdate.getInstance.setClearEnemyBullet(false);
            }
		}else if(_state == STATE_PREPARE_VARIABLE_DELAY2){
			//等待战斗
		}else if(_state == STATE_PREPAER_BATTLE_1){
			updateBattle1();
		}else if(_state == STATE_PREPAER_BATTLE_2){
			updateBattle2();
		}else if(_state == STATE_PREPAER_BATTLE_3){

        }
	}

	//被击中.
	public override void hit (float atk)
	{

	}

	public override string getActionVariable ()
	{
		// The base-class action slots map to this boss's names shifted by one: the variable slot
		// is Variable02 and the standby slots are Standby02 and Standby03.
		return BOSS_ACTION_NAME_VARIABLE02;
	}

	public override string getActionStandby01 ()
	{
		return BOSS_ACTION_NAME_STANDBY02;
	}

	public override string getActionStandby02 ()
	{
		return BOSS_ACTION_NAME_STANDBY03;
	}

	//设置当前血量
	public override void setCurrentHp (float hp, float hpMax)
	{
		// Checks the remaining health once per call until deformation has been triggered.
		if(!_isVariable){
		// hp / (hpMax / 100) gives a percentage. For example, hp 1000 and hpMax 2000 give 1000 /
		// 20 = 50, which meets the threshold.
		float hpPercentage = hp / (hpMax / 100);
			if(hpPercentage <= 50F){
				startDeformation();
				_isVariable = true;
			}
		}
	}

	//初始化战斗1路线.
	private void initBattle1Path ()
	{
		// With no path objects assigned, _battle1Paths stays null.
		if (battle1PathsObj == null) {
			return;
		}

		_battle1Paths = new BossPath[battle1PathsObj.Length];
		for (int i = 0; i < battle1PathsObj.Length; i++) {
			BossPath path = null;
			Transform t = battle1PathsObj [i];
			// Each path object must carry an iTweenPathController, which is handed to setData as
			// the route.
			iTweenPathController pathController = t.GetComponent<iTweenPathController> ();

			// Each index from 0 to 5 gets its own launcher set from the base _battle1Launcher
			// array (indices up to 12) and a list of follow-up path ids. No path lists itself, and
			// paths 1 and 2, which both release wingmen, do not list each other.
			if (i == BOSS_BUTTLE1_PATH_ID_0) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[2].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[3].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[6].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[7].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[8].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[9].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_5);
			} else if (i == BOSS_BUTTLE1_PATH_ID_1) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[10].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				// Action 0 is dispatched by startBossAction to open the mask and release wingmen.
				path.startBossAction(START_BOSS_ACTION_FREE_PLANE);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_5);
			} else if (i == BOSS_BUTTLE1_PATH_ID_2) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[10].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.startBossAction(START_BOSS_ACTION_FREE_PLANE);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_5);
			} else if (i == BOSS_BUTTLE1_PATH_ID_3) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[0].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[1].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_5);
			} else if (i == BOSS_BUTTLE1_PATH_ID_4) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[11].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[12].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_5);
			} else if (i == BOSS_BUTTLE1_PATH_ID_5) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle1Launcher[4].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[5].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[6].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[7].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[8].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addLauncher(_battle1Launcher[9].GetComponent<EnemyLNormal>(),battle1Time[i],false);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE1_PATH_ID_4);
			}
			// Every path is added as a component on the boss itself and moves gameObject, which is
			// passed to setData.
			path.setId(i);
			path.setBossBase(this);
			path.setData (pathController, battle1MoveTime [i], false, gameObject,false,battle1Time [i]);
			_battle1Paths [i] = path;
		}

	}

	//初始化战斗2路线.
	private void initBattle2Path ()
	{
		if (battle2PathsObj == null) {
			return;
		}
		
		_battle2Paths = new BossPath[battle2PathsObj.Length];
		for (int i = 0; i < battle2PathsObj.Length; i++) {
			BossPath path = null;
			Transform t = battle2PathsObj [i];
			iTweenPathController pathController = t.GetComponent<iTweenPathController> ();
			
			// Paths 0 and 1 register gun fire (1) as their start action and gun close (2) as their
			// end action. Paths 2 and 3 release wingmen and do not list each other as the next
			// path.
			if (i == BOSS_BUTTLE2_PATH_ID_0) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle2Launcher[0].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[1].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.startBossAction(STATE_BOSS_ACTION_GUN_FIRE);
				path.endBossAction(STATE_BOSS_ACTION_GUN_CLOSE);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_5);
			} else if (i == BOSS_BUTTLE2_PATH_ID_1) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle2Launcher[2].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[3].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.startBossAction(STATE_BOSS_ACTION_GUN_FIRE);
				path.endBossAction(STATE_BOSS_ACTION_GUN_CLOSE);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_5);
			} else if (i == BOSS_BUTTLE2_PATH_ID_2) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				// Battle 2 draws from _battle2Launcher, using indices up to 11.
				path.addLauncher(_battle2Launcher[10].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[11].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.startBossAction(START_BOSS_ACTION_FREE_PLANE);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_5);
			} else if (i == BOSS_BUTTLE2_PATH_ID_3) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle2Launcher[2].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[3].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.startBossAction(START_BOSS_ACTION_FREE_PLANE);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_4);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_5);
			} else if (i == BOSS_BUTTLE2_PATH_ID_4) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle2Launcher[6].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[7].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[8].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[9].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_5);
			} else if (i == BOSS_BUTTLE2_PATH_ID_5) {
				path = gameObject.AddComponent<BossPathBattleBase> ();
				path.addLauncher(_battle2Launcher[4].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addLauncher(_battle2Launcher[5].GetComponent<EnemyLNormal>(),battle2Time[i],false);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_0);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_1);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_2);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_3);
				path.addNextPathId(BOSS_BUTTLE2_PATH_ID_4);
			} 
			// The id equals the array index, which lets getNextPathId results be used directly as
			// _battleMoveIndex.
			path.setId(i);
			path.setBossBase(this);
			path.setData (pathController, battle2MoveTime [i], false, gameObject,false,battle2Time [i]);
			_battle2Paths [i] = path;
		}

	}

	/// <summary>
	/// 开始形变
	/// 播放形变动画
	/// 关闭当前所有移动路线
	/// 设置战斗状态
	/// </summary>
	public void startDeformation ()
	{
		//关闭所有移动.
		for (int i = 0; i < _battle1Paths.Length; i++) {
			// Disabling the path components halts their own updates, while iTween.Stop below halts
			// the tween already moving the boss.
			BossPath path = _battle1Paths[i];
			path.enabled = false;
		}
		//结束所有发射器.
		destroyLancher1();
		//关闭所有移动路线
		iTween.Stop (gameObject);
		//设置战斗状态
		changeBattleState (BATTLE_STATE_3);
		changeState (STATE_PREPARE_VARIABLE_1);
		playAnimationByName(BOSS_ACTION_NAME_VARIABLE02);
		gunStartDeformation();
		BoxCollider2D boxCollider = gameObject.collider2D.GetComponent<BoxCollider2D>();
		// Widens the box collider to 1746 for the deformed shape and keeps its height.
		boxCollider.size = new Vector2(1746, boxCollider.size.y);

		GameUpdate.getInstance.DestroyInScreenEnemyBullet();
	}
	
	private void initBattle1 ()
	{
		// _battleMoveIndex is reset here, but changeBattleState(BATTLE_STATE_0) then sets it to
		// the last path.
		_battlePathIndex = 0;
		initBattle1MovePath ();
		changeBattleState (BATTLE_STATE_0);
	} 

	private void initBattle1MovePath ()
	{
		_battleMoveIndex = 0;
	}

	private void startBattle1Move ()
	{
		// Starts the selected path and clears its first flag; the entry path in state 0 had the
		// flag set.
		_battle1Paths [_battleMoveIndex].startMove ();
		_battle1Paths [_battleMoveIndex].setfirst (false);
	}


	private void changeBattleState (int state)
	{
		_battleState = state;
		// Battle 1 opens on the last path with controlEndMove and the first flag set. Because the
		// following chain skips states 1 and 2, state 0 ends here.
		if (_battleState == BATTLE_STATE_0) {
			_battleMoveIndex = _battle1Paths.Length - 1;
			_battle1Paths [_battleMoveIndex].controlEndMove ();
			_battle1Paths [_battleMoveIndex].setfirst (true);
		}
		if (_battleState == BATTLE_STATE_1) {
			startBattle1Move ();
		} else if (_battleState == BATTLE_STATE_2) {
			// Picks the next path. If getNextPathId returns -1, the index steps forward and wraps:
			// with 6 paths, index 5 becomes 6 and then 0. Any other value is used as the new
			// index.
			BossPath path = _battle1Paths [_battleMoveIndex];
			int nextId = path.getNextPathId ();
			if (nextId == -1) {
				//默认下标增加,超出最大数量则回到0.

				_battleMoveIndex ++;
				if (_battleMoveIndex > _battle1Paths.Length - 1 ) {
					_battleMoveIndex = 0;
				}
			} else {
				//根据规则推导出下一段方向.
				_battleMoveIndex = nextId;
			}
			// Recursing into BATTLE_STATE_1 starts the chosen path immediately, so state 2 never
			// lasts past this call.
			changeBattleState (BATTLE_STATE_1);
		} else if (_battleState == BATTLE_STATE_4) {
			// Battle 2's entry mirrors battle 1 but does not set the first flag.
			_battleMoveIndex = _battle2Paths.Length - 1;
			_battle2Paths [_battleMoveIndex].controlEndMove ();
		} else if (_battleState == BATTLE_STATE_5) {
			startBattle2Move ();
		} else if (_battleState == BATTLE_STATE_6) {
			// Same selection rule as battle 1, applied to _battle2Paths, followed by an immediate
			// recursion into state 5.
			BossPath path = _battle2Paths [_battleMoveIndex];
			int nextId = path.getNextPathId ();
			if (nextId == -1) {
				//默认下标增加,超出最大数量则回到0.

				_battleMoveIndex ++;
				if (_battleMoveIndex > _battle2Paths.Length - 1 ) {
					_battleMoveIndex = 0;
				}
			} else {
				//根据规则推导出下一段方向.
				_battleMoveIndex = nextId;
			}
			changeBattleState (BATTLE_STATE_5);
		}
		
	}
	private void updateBattle1 ()
	{
		// States 0 and 1 both mean a path is in progress; when it reports finished, state 2
		// selects and starts the next one.
		if (_battleState == BATTLE_STATE_1 || _battleState == BATTLE_STATE_0) {
			if (_battle1Paths [_battleMoveIndex].isPathOver ()) {
				changeBattleState (BATTLE_STATE_2);
			}
		} 
	}
	private void initBattle2 ()
	{
		_battlePathIndex = 0;
		initBattle2MovePath ();
		changeBattleState (BATTLE_STATE_4);
	} 

	private void initBattle2MovePath ()
	{
		_battleMoveIndex = 0;
	}
	
	private void startBattle2Move ()
	{
		_battle2Paths [_battleMoveIndex].startMove ();
	}
	private void updateBattle2 ()
	{
		// States 4 and 5 both mean a battle 2 path is in progress; state 6 advances it.
		if (_battleState == BATTLE_STATE_5 || _battleState == BATTLE_STATE_4) {
			if (_battle2Paths [_battleMoveIndex].isPathOver ()) {
				changeBattleState (BATTLE_STATE_6);
			}
		} 
	}


	//开始动画.
	public override void startBossAction (int actionId)
	{
		if(actionId == START_BOSS_ACTION_FREE_PLANE){
			// Wingmen spawn 0.45 s later while the mask plays its "open" animation.
			Invoke("freePlane", 0.45f);
            _boosMask.state.SetAnimation(0, BOSS_MASK_ACTION_NAME_OPEN,false);
		}else if(actionId == STATE_BOSS_ACTION_GUN_FIRE){
			gunStartFire();
		}else if(actionId == STATE_BOSS_ACTION_GUN_CLOSE){
			gunEndFire();
		}
	}

	private void freePlane ()
	{
		// The integer Random.Range excludes its upper bound, so 0 to 4 selects one of five
		// template groups.
		int index = Random.Range(0, 5);

		// The groups are templates 0–2, 3–5, 6–11, 12–16 and 17–26, so group 4 needs at least 27
		// entries in _freePlanes.
		if(index == 0){
			for(int i=0;i<3;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(_freePlanes[i]);
				obj.SetActive(true);
				_fireWingman.Add(obj);
				// Clones are parented under the control-game transform and placed at their
				// template's world position.
				obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
				obj.transform.position = _freePlanes[i].transform.position;
			}
		}else if(index == 1){
			for(int i=3;i<6;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(_freePlanes[i]);
				obj.SetActive(true);
				_fireWingman.Add(obj);
				obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
				obj.transform.position = _freePlanes[i].transform.position;
			}
		}else if(index == 2){
			for(int i=6;i<12;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(_freePlanes[i]);
				obj.SetActive(true);
				_fireWingman.Add(obj);
				obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
				obj.transform.position = _freePlanes[i].transform.position;
			}
		}else if(index == 3){
			for(int i=12;i<17;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(_freePlanes[i]);
				obj.SetActive(true);
				_fireWingman.Add(obj);
				obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
				obj.transform.position = _freePlanes[i].transform.position;
			}
		}else if(index == 4){
			for(int i=17;i<27;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(_freePlanes[i]);
				obj.SetActive(true);
				_fireWingman.Add(obj);
				obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
				obj.transform.position = _freePlanes[i].transform.position;
			}
		}
	}

	/// <summary>
	/// 变形时枪的动作.
	/// </summary>
	private void gunStartDeformation ()
	{
		_gunL.startDeformation();
		_gunR.startDeformation();
	}

	private void gunStartFire ()
	{
		//建立机炮群组.
		int index = Random.Range(0, 4);
		_gunL.startBattleById(index);
		_gunR.startBattleById(index);
	}

	private void gunEndFire ()
	{
		//关闭所有机炮.
		_gunL.endFireAction();
		_gunR.endFireAction();
	}
}
