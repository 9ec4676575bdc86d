/*
 * Enemy launcher that fires volleys of BulletLockHeroMove bullets in a fan that steps across a
 * fixed arc, one group per volley, with a delay between groups. In auto mode, the normal state
 * resets the group counter and enters fire. updateFire spawns the whole group in one frame and
 * switches to over, and updateOver waits _fireDelayTime, then fires the next group or returns to
 * normal. When not in auto mode, updateAutoFire instead fires a group on each call, centred on the
 * angle set by setContorllFireData.
 */
using UnityEngine;

public class EnemyLLockHeroMove : EnemyLauncherLockHero 
{
	private const int STATE_NORMAL = 0;
	private const int STATE_FIRE = 1;
    private const int STATE_OVER = 2;
	private int _state;



	public float _fireDelayTime = 1.5f;

	public int _angleMax = 160; //扇形总角度
	public int _groupNum = 6; //一共几组扇形
	public int _rowNum = 4; //每组子弹飞几次
	public int _lineNum = 6;//一行扇形子弹量

	public float _initialMoveTime = 2; //一开始运动时间
	public float _moveTime =1.5f; //组内间隔运动时间
	public float _moveDelayTime = 1; //组内停留时间
	public float _moveCount = 3; //组内奔跑次数

	private int _fireGroupCount;
	private float _fireDelayTimeCount;
	private float _controllFrieAngle;
    


	public void setContorllFireData(float angle)
	{
		_controllFrieAngle = angle;
	}

	private void updateControllFire()
	{
		// This is the same fan as updateFire, but centred on the controlled angle instead of 180
		// degrees; the group counter is not advanced here.
		float tempAngle = _controllFrieAngle + _angleMax / 2;
		float groupPerAngle = _angleMax / _groupNum;
		float angle = tempAngle - _fireGroupCount * groupPerAngle;
		float initialAngle = angle;
		float perRowAngle = 5;
		for (int i = 0; i < _rowNum; i++) 
		{
			for (int j = 0; j < _lineNum; j++) 
			{
				float speed = j * 30;
				float speedMax = (_lineNum + 1) * 30;
				fire(initialAngle , speed , speedMax , 0.6f);
			}
			initialAngle += perRowAngle;
		}
	}

	void changeState(int state)
	{
		_state = state;

		if (_state == STATE_OVER) 
		{
			_fireDelayTimeCount = _fireDelayTime;
		}
		else if (_state == STATE_FIRE)
		{
			playFireAudio();
		}
	}

	protected override void startBase ()
	{
		changeState (STATE_NORMAL);
	}

	protected override void updateBase ()
	{
		if (_state == STATE_FIRE)
			updateFire();
		else if (_state == STATE_OVER)
			updateOver();
	}

	private void updateOver()
	{
		_fireDelayTimeCount -= Time.deltaTime;

		if (_fireDelayTimeCount <= 0) 
		{
			// The counter is advanced after each volley, so with _groupNum 6, groups 0 through 6
			// fire before the launcher goes back to normal.
			if(_fireGroupCount > _groupNum)
			{
				_autoStartDelayCount = _autoStartDelayTime;
				changeState(STATE_NORMAL);
			}
			else
			{
				if (isDie())
				{
					destroyLancher();
					return;
				}
				
				changeState(STATE_FIRE);
			}
		}
	}

	protected override void updateAutoFire()
	{
		if (!_isAutoFire)
		{
			if (isDie())
			{
				destroyLancher();
				return;
			}
		
			updateControllFire();
			return;
		}

		if (_state == STATE_NORMAL) 
		{
			if (isDie())
			{
				destroyLancher();
				return;
			}
			_fireGroupCount = 0;
			changeState(STATE_FIRE);
		}
	}

	private void updateFire()
	{
		// The int fields use integer division: the defaults give 180 + 80 = 260 degrees for group
		// 0 and 160 / 6 = 26 degrees between groups, so group 1 starts at 234. Each of the _rowNum
		// rows turns 5 degrees further, and within a row the _lineNum bullets share one angle,
		// with speeds 0, 30 ... 150 and a cap of 210.
		float tempAngle = 180 + _angleMax / 2;
		float groupPerAngle = _angleMax / _groupNum;
		float angle = tempAngle - _fireGroupCount * groupPerAngle;
		float initialAngle = angle;
		float perRowAngle = 5;
		for (int i = 0; i < _rowNum; i++) 
		{
			for (int j = 0; j < _lineNum; j++) 
			{
				float speed = j * 30;
				float speedMax = (_lineNum + 1) * 30;
				fire(initialAngle , speed , speedMax , 0.6f);
			}
			initialAngle += perRowAngle;
		}

		changeState (STATE_OVER);
		_fireGroupCount++;
	}

	private void fire(float angle, float speed, float speedMax, float accelerometer)
	{
		if(GameUpdate.isClearEnemyBulletFire())
			return;

		EnemyBulletStack st = EnemyFireManger.getInstance().getBulletFormPool( _bulletPrefabsName , _bulletType , _thisTransform.position);
		if(st == null)
			return;

        st.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;

		// The direct cast requires the pooled bullet to be a BulletLockHeroMove. The launcher's
		// base bullet speed settings go to the lock-move setters, while the fan's own speed values
		// go to the plain setters.
		BulletLockHeroMove tempBullet = (BulletLockHeroMove)st.getBulletBase ();
		if (tempBullet == null) {
			Debug.LogError ("This Bullet not EnemyBulletBase");
			return;
		}

		SetBulletAtk(_thisTransform, tempBullet, 0);
		tempBullet.initialData(_initialMoveTime , _moveTime , _moveDelayTime , _moveCount);
		tempBullet.setAngle (angle);
		tempBullet.setSpeedMax (speedMax);
		tempBullet.setAccelerometer (accelerometer);
		tempBullet.setSpeed (speed);
		tempBullet.setLockMoveSpeed (_bulletSpeed);
		tempBullet.setLockMoveSpeedMax(_BulletSpeedMax);
		tempBullet.setLockAccelerometer(_bulletAccelerometer);
		tempBullet.beginTrachUpdate ();
	}



}
