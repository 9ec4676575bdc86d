/*
 * Enemy bullet that flies along its local up axis, with optional extras: a sleep phase before
 * moving, homing on a player for a limited time, a sideways sway in local x, and an angle that
 * sweeps between two bounds. The properties and setters configure these before beginTrachUpdate.
 * That method sets the rotation, picks the homing target and shifts the sweep bounds by _angle.
 * trackUpdate runs the sleep or the movement each frame, and homing runs separately in
 * updateLateBase.
 */
using UnityEngine;

public class BulletNormal : EnemyBulletBase 
{
	private float _leftMax;
	private float _rightMax;
	private float _addSpeed;
	private float _moveOffset;
	private bool _isLockHero;
	private float _lockHeroMoveTime;
	private GameObject _lockHeroObj;
	private bool _isLockHeroOne;
	private bool _isBulletPendulumClock = true;
	private float _bulletAngleMini;
	private float _bulletAngleMax;
	private float _bulletAngle;
	private float _bulletAngleSpeedAdd;
	private bool _isUpdateBulletAngle;
	private bool _isBulletSleep;
	private float _bulletSleepTime;
	private bool _bulletSleepLockHero;//睡眠的时候是否持续追踪敌人
	private bool _isReversal;//是否开始反转

	public float LeftMax {
		get {
			return this._leftMax;
		}
		set {
			_leftMax = value;
		}
	}

	public float RightMax {
		get {
			return this._rightMax;
		}
		set {
			_rightMax = value;
		}
	}

	public float AddSpeed {
		get {
			return this._addSpeed;
		}
		set {
			_addSpeed = value;
		}
	}

	public bool BulletSleepLockHero {
		get {
			return this._bulletSleepLockHero;
		}
		set {
			_bulletSleepLockHero = value;
		}
	}

	public float BulletSleepTime {
		get {
			return this._bulletSleepTime;
		}
		set {
			_bulletSleepTime = value;
		}
	}

	public bool IsBulletSleep {
		get {
			return this._isBulletSleep;
		}
		set {
			_isBulletSleep = value;
		}
	}

	public float BulletAngleMini {
		get {
			return this._bulletAngleMini;
		}
		set {
			_bulletAngleMini = value;
		}
	}

	public float BulletAngleMax {
		get {
			return this._bulletAngleMax;
		}
		set {
			_bulletAngleMax = value;
		}
	}

	public float BulletAngle {
		get {
			return this._bulletAngle;
		}
		set {
			_bulletAngle = value;
		}
	}

	public float BulletAngleSpeedAdd {
		get {
			return this._bulletAngleSpeedAdd;
		}
		set {
			_bulletAngleSpeedAdd = value;
		}
	}

	public bool IsUpdateBulletAngle {
		get {
			return this._isUpdateBulletAngle;
		}
		set {
			_isUpdateBulletAngle = value;
		}
	}

	public bool IsBulletPendulumClock
	{
		get{ return _isBulletPendulumClock;}
		set{_isBulletPendulumClock = value;}
	}

	public void setIsLockHeroOne(bool lockHeroOne)
	{
		_isLockHeroOne = lockHeroOne;
	}

	public void setIsLockHero(bool isLock)
	{
		_isLockHero = isLock;
	}

	/// <summary>
	/// 设置追踪英雄的时间
	/// </summary>
	public void setLockHeroMoveTime(float _time)
	{
		_lockHeroMoveTime = _time;
	}
	
	private void initLockHero()
	{
		// Player one is preferred when _isLockHeroOne is set, otherwise player two, and the other
		// player is used if the preferred one is null. If both are null there is no target, and
		// updateLockHero then only counts down.
		if(!_isLockHero)
		{
			return;
		}
		
		GameObject playerOne = BJGameTools.getInstance().getPlayerOne();
		GameObject playerTwo = BJGameTools.getInstance().getPlayerTwo();
		if(_isLockHeroOne)
		{
			_lockHeroObj = playerOne;
			if(_lockHeroObj == null)
			{
				_lockHeroObj = playerTwo;
			}
		}
		else
		{
			_lockHeroObj = playerTwo;
			if(_lockHeroObj == null)
			{
				_lockHeroObj = playerOne;
			}
		}
		
	}
	
	
	private void updateLockHero()
	{
		if(!_isLockHero)
		{
			return;
		}
		
		// The homing time counts down only while homing is on. Once it falls below zero homing
		// ends, and nothing here turns _isLockHero back on.
		_lockHeroMoveTime -= Time.deltaTime;
		if(_lockHeroMoveTime<0 )
		{
			//结束
			_isLockHero = false;
			_lockHeroObj = null;
			return;
		}
		
		if(_lockHeroObj == null)
		{
			return;
		}

		// _angle is overwritten as well, so it always holds the latest homing direction.
		_angle = BJGameTools.getInstance().PointToAngle(_thisTransform.position,_lockHeroObj.transform.position);
		this.transform.rotation = Quaternion.Euler(0, 0, _angle );
	}

	public override void beginTrachUpdate ()
	{	

		// The rotation is set absolutely to _angle here, not applied on top of the current
		// rotation.
		this.transform.rotation = Quaternion.Euler(0,0,_angle);
		if(_speedMax == 0)
		{
			_speedMax =  _speed;
		}

		initLockHero();
		initUpdateAngle();

		_moveOffset = 0;

	}

	public override void updateLateBase()
	{
		// While the bullet sleeps with sleep tracking, the iTween turn in trackUpdate aims it
		// instead, and the homing countdown pauses.
		if(_isBulletSleep && _bulletSleepLockHero)
		{
			return;
		}

		updateLockHero();
	}


	protected override void trackUpdate()
	{

		// A sleeping bullet does not move. When _bulletSleepTime reaches 0 the bullet wakes and
		// starts moving on the next frame.
		if(_isBulletSleep)
		{
			if(_bulletSleepLockHero)
			{
				GameObject hero = BJGameTools.getInstance().getMinDistanceHero(this.gameObject);
				if(hero)
				{
					iTween.LookUpdate(this.gameObject, iTween.Hash("looktarget",hero.transform.position,"looktime",1.5f));
				}
			}
			_bulletSleepTime -= Time.deltaTime;
			if(_bulletSleepTime <= 0)
			{
				_bulletSleepTime = 0;
				_isBulletSleep = false;
			}

			return;
		}

		updateLocalPos();
		updateBulletAngle();

		// A positive accel caps |speed| at |_speedMax|, and a negative accel stops the speed at
		// _speedMax. The accel is added per frame.
		_speed += _accelerometer;
		if(_accelerometer>0)
		{
			if(Mathf.Abs(_speed)>Mathf.Abs( _speedMax))
			{
				_speed =  _speedMax;
			}
		}
		else if(_accelerometer<0)
		{
			if(Mathf.Abs(_speed)< Mathf.Abs(_speedMax))
			{
				_speed =  _speedMax;
			}
		}

		_thisTransform.Translate(0,Time.deltaTime*_speed,0);

	}

	/// <summary>
	/// _moveOffset is the local x offset. It bounces between _rightMax and _leftMax, and reversing
	/// _addSpeed flips the sway direction.
	/// </summary>
	private void updateLocalPos()
	{
		// Example: _leftMax 10, _rightMax -10 and _addSpeed 20, starting from 0. After 0.5 s the
		// offset hits 10 and the speed turns to -20, and one second later it reaches -10. Only
		// local x is written, so the sway is relative to the parent.
		if(_addSpeed == 0)
		{
			return;
		}
		_moveOffset += _addSpeed * Time.deltaTime;

		if(_moveOffset >= _leftMax || _moveOffset <= _rightMax)
		{
			_addSpeed = -_addSpeed;
			if(_moveOffset >= _leftMax )
			{
				_moveOffset = _leftMax;
			}
			else if(_moveOffset <= _rightMax)
			{
				_moveOffset = _rightMax;
			}
		}

		_thisTransform.localPosition = new Vector3(_moveOffset,_thisTransform.localPosition.y,_thisTransform.localPosition.z);
	}

	private void initUpdateAngle()
	{
		// The sweep values become relative to the launch angle. Example: _angle 90 with bounds -30
		// and 30 and a start of 0 gives 60, 120 and 90. They are added on each call, so a second
		// beginTrachUpdate shifts them again.
		_bulletAngleMini += _angle;
		_bulletAngleMax += _angle;
		_bulletAngle += _angle;
		_isReversal = false;
	}

	private void initReversal()
	{

	}

	private void updateBulletAngle()
	{
		if(!_isUpdateBulletAngle)
		{
			return;
		}
		// The angle steps per frame, not per second. At either bound it is clamped to the bound
		// and the step direction reverses.
		_bulletAngle += _bulletAngleSpeedAdd;
		
		
		if(_bulletAngle >= _bulletAngleMax || _bulletAngle <= _bulletAngleMini)
		{
			_bulletAngleSpeedAdd = -_bulletAngleSpeedAdd;
			if(_bulletAngle >= _bulletAngleMax )
			{
				_bulletAngle = _bulletAngleMax;
			}
			else if(_bulletAngle <= _bulletAngleMini)
			{
				_bulletAngle = _bulletAngleMini;
			}
		}
		_thisTransform.rotation = Quaternion.Euler(0,0,_bulletAngle);
	}
}
