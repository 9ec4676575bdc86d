/*
 * Base component for one boss path step: it moves a target object along an iTween path and runs
 * launchers through overridable hooks. A caller configures it with setData, setBossBase and
 * addLauncher, then calls startMove, which resets state, runs initBase and starts the tween.
 * iTween calls pathStart and pathEnd by name, and pathEnd sets _isMoveOver and calls callPathEne.
 * Update then runs updateBase each unpaused frame until a subclass or the base timer sets
 * _isPathOver and disables the component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 幹パス.
/// </summary>
public class BossPath : MonoBehaviour
{
	protected	BossBase				_bossBase;
	/// <summary>
	/// _launchers, _launchersDelayTime and _isMoveFire line up by index only when every launcher is
	/// added through the three-argument addLauncher; the one-argument form adds to _launchers
	/// alone.
	/// </summary>
	protected	List<EnemyLauncherBase>	_launchers;
	protected	List<float>				_launchersDelayTime;

	iTweenPathController			_pathController;
	GameObject						_target;
	bool							_isOrienttopath;
	float							_moveTime;
							
	protected	bool					_isPathOver;
	protected	bool					_isMoveOver;
	/// <summary>
	/// How long the path keeps running after the move ends. It is set by setData and overwritten by
	/// subclasses in initBase on each startMove; exactly 0 makes pathEnd close the path at once.
	/// </summary>
	protected	float					_delayTime;
	protected	float					_delayTimeCount;

	protected	bool					_isLift;
	protected	int						_id;

	protected	BJObjFlotage			_objFlotage;
	protected bool _bfirst;	//前にひとつもパスがない.

	protected int 					_randomGrundNum;	//ランダムに抽選するグループ数.
	protected	List<bool>			_isMoveFire	= new List<bool>();

	protected List<int> _nextPathIds = new List<int> ();	//移動する次のパス移動群.

	protected int _startBossActionId = -1;
	protected int _endBossActionId = -1;

	public BossPath() {
	}

	public virtual void initRandomGrundNum(int num) {
		_randomGrundNum = num;
	}

	public void addNextPathId(int id) {
		_nextPathIds.Add (id);
	}

	/// <summary>
	/// Returns -1 when no next id was added. With several it picks one uniformly; for example,
	/// three ids give Random.Range(0, 3), an index from 0 to 2.
	/// </summary>
	public int getNextPathId() {
		if (_nextPathIds.Count == 0) {
			return -1;
		}
		else if (_nextPathIds.Count == 1) {
			return _nextPathIds[0];
		}
		int rand = Random.Range (0, _nextPathIds.Count);
		return _nextPathIds [rand];
	}

	// ★最初の発射か.
	public void setfirst(bool isfirst) {
		_bfirst = isfirst;
	}

	public void setObjFlotage(BJObjFlotage flotage) {
		_objFlotage = flotage;
	}
	
	protected void unableFlotage() {
		// Uses Unity's object bool check, so a missing or destroyed flotage component is skipped.
		if (_objFlotage) {
			_objFlotage.enabled = false;
		}
	}
	
	protected void enableFlotage() {
		if (_objFlotage) {
			_objFlotage.enabled = true;
		}
	}

	public void setId(int id) {
		_id = id;
	}

	// ★起動.
	void Awake() {
		// The component starts disabled so Update does nothing until initMove enables it; the
		// lists are created here, so launchers can only be added after Awake.
		enabled = false;

		_launchers			= new List<EnemyLauncherBase>();
		_launchersDelayTime	= new List<float>();
		awakeInit();
	}

	protected virtual void awakeInit() {
	}

	void Start() {

	}

	public virtual void initBase() {

	}

	// 更新.
	void Update() {
		// Returning before updateBase also keeps Time.deltaTime out of every path timer, so timers
		// freeze while the game is paused or a camera effect plays.
		if (BJGameTools.getInstance().isPause()) {
			return;
		}
		if (StateManger.getInstance().GameState == eGame_World_State.cameraEffect) {
			return;
		}

		updateBase();
	}

	protected virtual void updateBase() {
		// Used when a subclass does not override this method: after the move it waits _delayTime
		// seconds, then finishes.
		if (_isMoveOver) {
			_delayTimeCount += Time.deltaTime;
			if (_delayTimeCount >= _delayTime) {
				_isPathOver = true;

				enabled = false;
			}
		}

		updateLanauncher();
	}

	protected virtual void updateLanauncher() {

	}

	public void setBossBase(BossBase bossBase) {
		_bossBase = bossBase;
	}
	
	public void setData(iTweenPathController pathController, float moveTime, bool isMoveFrie, GameObject target, bool isOrienttopath, float delayTime) {
		_pathController			= pathController;
		_target					= target;
		_moveTime				= moveTime;
		_isOrienttopath			= isOrienttopath;

		_delayTime				= delayTime;
	}

	public void setIsLeft(bool isLeft) {
		_isLift = isLeft;
	}

	public void addLauncher(EnemyLauncherBase launcher) {
		_launchers.Add(launcher);
	}

	public void addLauncher(EnemyLauncherBase launcher, float delayTime, bool isMoveFire) {
		_launchers.Add(launcher);
		_launchersDelayTime.Add(delayTime);
		_isMoveFire.Add (isMoveFire);
	}

	public virtual void addLauncher(EnemyLauncherBase launcher, float delayTime, bool isMoveFire, int randomGroupNum) {

	}

	public void startBossAction(int startBossActionId) {
		_startBossActionId = startBossActionId;
	}

	public void endBossAction(int endBossActionId) {
		_endBossActionId = endBossActionId;
	}
	
	protected virtual void initMove() {
		_delayTimeCount	= 0.0f;
		enabled			= true;
		_isPathOver		= false;
		_isMoveOver		= false;

		// Runs last, so a subclass can overwrite _delayTime from setData after the counters are
		// reset.
		initBase();
	}
			
	//  移動開始.
	public void startMove() {
		initMove();

		// iTween delivers these callbacks by method name to _target, so pathStart, pathUpdate and
		// pathEnd run on components of that object.
		iTweenMoveTo(_target, _pathController.getPaths(), false, _isOrienttopath, _moveTime, null, iTween.EaseType.linear,
			iTween.LoopType.none,
			"pathStart", "pathUpdate", "pathEnd");
	}

	// ★終了させるだけ
	public void controlEndMove() {
		// Skips the tween: it resets state and runs the end-of-move logic at once, so callPathEne
		// runs as if the target had already arrived.
		initMove ();
		pathEnd ();
	}

	// 開始(呼ばれた時点から処理)

	public void pathStart() {
		if (!enabled) {
			return;
		}

		iTween[] itweens = GetComponents<iTween>();
		foreach (iTween itween in itweens) {
			// Each iTween on this object receives the position of _target's parent.
			itween.setParentOff(_target.transform.parent.position);
		}

		callPathStart();
	}
	
	// 更新(呼ばれた時点から処理)
	public void pathUpdate() {
		if (!enabled) {
			return;
		}
	}
	
	// 終了(呼ばれた時点から処理)
	public void pathEnd() {
		if (!enabled) {
			return;
		}

		_isMoveOver = true;	// 移動終了

		callPathEne();

		// 移動終了したのに何故か～.
		if (_delayTime == 0.0f) {
			// With no post-move time the path finishes inside this call, although callPathEne
			// above has still run once.
			_isMoveOver = false;
			_isPathOver = true;
			enabled = false;
		}
	}

	public virtual void callPathEne() {

	}

	public virtual void callPathStart() {
		
	}
	
	// パス上の移動終了されているか
	public bool isPathOver() {
		return _isPathOver;
	}

	/// <summary>
	/// パスを返す.
	/// </summary>
	/// <returns>The paths.</returns>
	public Vector3[] getPaths() {
		return _pathController.getPaths();
	}

	/// <summary>
	/// I tween move to.
	/// </summary>
	/// <param name="gameObject">Game object.:移動するオブジェオベクト.</param>
	/// <param name="paths">Paths.:パス情報.</param>
	/// <param name="isMovetopath">If set to <c>true</c> is movetopath.:スタートを0地点にするか.</param>
	/// <param name="orienttopath">If set to <c>true</c> orienttopath.:ローテートするか時は.</param>
	/// <param name="moveTime">Move time.:移動時間.</param>
	/// <param name="looktarget">Looktarget.:回転させるオブジェクト。NULLの時はnullでOK.</param>
	/// <param name="easeType">Ease type.:イージングタイプ.</param>
	/// <param name="loopType">Loop type:ループさせるかどうか.</param>
	/// <param name="callonstart">Callonstart.:スタート時呼ぶ関数名.</param>
	/// <param name="callOnUpdate">Call on update.:アップデート時呼ぶ関数名.</param>
	/// <param name="callOnComplete">Call on complete.:終了時呼ぶ関数名.</param>
	public static void iTweenMoveTo(GameObject gameObject, Vector3[] paths, bool isMovetopath, bool orienttopath,
                                 float moveTime, Transform looktarget, iTween.EaseType easeType,
	                                 iTween.LoopType loopType, string callonstart, string callOnUpdate, string callOnComplete) {
		Hashtable	args	= new Hashtable();
		args.Add("path",		paths);
		args.Add("movetopath", 	isMovetopath);
		args.Add("orienttopath",orienttopath);
		args.Add("time",		moveTime);
		args.Add("easetype",	easeType);
		args.Add("loopType",	loopType);
		
		args.Add("onstart",			callonstart);
		args.Add("onstarttarget",	gameObject);
		args.Add("onupdate",		callOnUpdate);
		args.Add("onupdatetarget",	gameObject);
		args.Add("oncomplete",		callOnComplete);
		args.Add("oncompletetarget",gameObject);
		if (looktarget != null) {
			args.Add("looktarget",	looktarget);
		}		
		iTween.MoveTo(gameObject, args);
	}
}
