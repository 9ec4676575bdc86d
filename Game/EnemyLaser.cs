/*
 * Laser enemy that orbits a shared target, then can turn on the nearest hero. setTargetMain stores
 * the target, records the plane's distance and angle from it plus radius limits around that
 * distance, and points each phase-one EnemyLLaser launcher at it. Each update the plane faces the
 * target and is placed on a circle around it. Once launchers fire and free action is on, the
 * radius swings between the limits while the angle advances by _rotatorAngle per update.
 * changeLockHero ends the orbit and sends the plane at the nearest hero.
 */
using UnityEngine;

public class EnemyLaser : EnemyBase
{
	//  on hero gun Idle
	private const string ENEMY_ACTION_NAME_STANDBY01 = "Standby01";
	//  on free ( fallow )
	private const string ENEMY_ACTION_NAME_STANDBY02 = "Standby02";
	//  on hero gun Fire
	private const string ENEMY_ACTION_NAME_VARIABLE = "Variable";

	private const int STATE_PREPARE_LOCKHERO = 2000;

	private Transform _targetMain;
	private float _distance;
	private float _distanceAngle;
	private float _addAngle;
	public float _rotatorAngle;

	public float _addLimitMax;
	public float _addLimitMini;
	public float _addLimitSpeed;

	private float _initialLimit;
	private float _initialMaxLimit;




	private bool isFreeAction = false;

	public float _delayTime=3;
	private bool _isDie;

	public float _lockMoveSpeed=400;

	public void setTargetMain(Transform target)
	{
		_targetMain = target;
		computeAngleAndLimit();

		setLauncherTarget(_targetMain);
	}

	public GameObject getTargetMain()
	{
		if (!_targetMain)
			return null;
		return _targetMain.gameObject;
	}

	public void setLauncherTarget(Transform target)
	{

		if (_battle1Launcher == null) {
			return;
		}

		for(int i=0,ct=_battle1Launcher.Count;i<ct;i++)
		{
			GameObject obj=_battle1Launcher[i];
			if(obj==null)
			{
				continue;
			}
			EnemyLLaser ll=obj.GetComponent<EnemyLLaser>();
			ll.setTarget(target);
		}
	}

	public void startFireLaser()
	{
		startVariable();
		changeState(STATE_PREPAER_BATTLE_1);
	}



	public void startFreeAction()
	{
		isFreeAction = true;
	}


	/// <summary>
	/// Left empty; launchers are started from BossAnimationComplete when the Variable animation
	/// completes.
	/// </summary>
	public override void startBattle1()
	{
	}

	public void setRotatorAdd(float rotatorAngle)
	{
		_rotatorAngle = rotatorAngle;
	}
	public void computeAngleAndLimit(){

		if (!_targetMain)
			return;

		_distance = Vector3.Distance (this.transform.position, _targetMain.position);
		_distanceAngle = BJGameTools.getInstance().PointToAngle (_targetMain.position,this.transform.position);
		// Radius bounds around the starting distance: for example, distance 300 with _addLimitMini
		// -50 and _addLimitMax 100 gives a range of 250 to 400.
		_initialMaxLimit = _distance + _addLimitMax;
		_initialLimit = _distance + _addLimitMini;
	}

	public override void StartBase()
	{
		base.StartBase();
		startBattle1Action();
	}

	public override void BossAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		if (getActionVariable().Equals(_animation.animationName))
		{
			startBattle2Action();
			startLauncher1();
		}
	}

	public void  changeLockHero()
	{
		changeState (STATE_PREPARE_LOCKHERO);
		destroyLancher1 ();
		_isDie = true;
	}

	public override void updateBase()
	{
		if (_state == STATE_PREPARE_LOCKHERO) {
			GameObject hero = BJGameTools.getInstance ().getMinDistanceHero (this.gameObject);
			if (!hero) {
				return;
			}
			float angle = BJGameTools.getInstance ().getMinDistranceAngle (this.gameObject);
			_thisTransform.rotation = Quaternion.Euler (0, 0, angle);
			// The angle is converted to radians and negated, with sine feeding x and cosine
			// feeding y, so 0 degrees moves along +y. The step is _lockMoveSpeed units per second
			// of frame time.
			float ang = Mathf.PI / 180 *-angle;
			Vector3 p = _thisTransform.position;
			float addY=Mathf.Cos(ang)*(_lockMoveSpeed*Time.deltaTime);
			float addX=Mathf.Sin(ang)*(_lockMoveSpeed*Time.deltaTime);
			p.x += addX;
			p.y += addY;
			_thisTransform.position=p;

			float dis = Vector2.Distance (new Vector2 (hero.transform.position.x, hero.transform.position.y), new Vector2 (p.x, p.y));
			// Within 50 units of the hero the plane runs its own death sequence through
			// EnemyLaserControl.
			if (dis < 50) {
				EnemyLaserControl elc = this.GetComponent<EnemyLaserControl>();
				elc.dieUpdate();
			}
			return;
		}
		
		// After changeLockHero the orbit code below is skipped.
		if (_isDie) {
			return;
		}
		// 追踪

		BJGameTools.LookAtY (_thisTransform, _targetMain);
		// Position is recomputed each update from the target's current position, so the plane
		// follows a moving target.
		_thisTransform.position = BJGameTools.getInstance ().getPostionFromAngle (_distance, _distanceAngle + _addAngle,_targetMain.position);

		if(!isUpdateLauncher)
		{
			return;
		}
		// 发射后 
		if (!isFreeAction) {
			return;
		}

		// Example: distance 390, speed 40 and delta 0.5 give 410, which is above 400, so the speed
		// flips to -40 and the distance is clamped to 400, and later updates shrink it.
		_distance += _addLimitSpeed * Time.deltaTime;
		// 是否超过 距离
		if (_distance > _initialMaxLimit||_distance<_initialLimit) {
			_addLimitSpeed =-_addLimitSpeed ;

			if (_distance > _initialMaxLimit) {
				_distance = _initialMaxLimit;
			}
			if (_distance < _initialLimit) {
				_distance = _initialLimit;
			}


		}

		// Added once per update, not scaled by frame time.
		_addAngle += _rotatorAngle;
	}

	public override string getActionVariable()
	{
		return ENEMY_ACTION_NAME_VARIABLE;
	}
	
	public override string getActionStandby01()
	{
		return ENEMY_ACTION_NAME_STANDBY01;
	}
	
	public override string getActionStandby02()
	{
		return ENEMY_ACTION_NAME_STANDBY02;
	}
	
	public override string getActionStandby03()
	{
		// Standby03 reuses the Standby01 animation.
		return ENEMY_ACTION_NAME_STANDBY01;
	}
}
