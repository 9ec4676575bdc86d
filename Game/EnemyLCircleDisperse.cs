/*
 * Enemy launcher that, in each firing round, sprays sectors of bullets aimed beside the hero and,
 * after the first sector, rings of bullets around itself. startBase enters the fire state, and
 * updateBase advances both patterns each frame until _sectorNum sectors and _circleRowNum rings
 * are out. The over state then loads the base class's auto-fire delay and drops back to normal. In
 * the normal state, updateAutoFire either destroys the launcher if it is dead or plays the fire
 * sound and begins another round.
 */
using UnityEngine;

public class EnemyLCircleDisperse : EnemyLauncherLockHero
{
	private const int STATE_NORMAL = 0;
	private const int STATE_FIRE = 1;
	private const int STATE_OVER = 2;
	private int _state;

	public float _circleFireTime; //圆形发射间隔时间
	public int _circleRowNum; //一共发射几圈
	public int _circleLineNum; //圆形一圈发射的个数

	public GameObject _sectorBulletPrefabs; //扇形发射的子弹
	private string _sectorBulletPrefabsName;
	public int _sectorNum; //向玩家发射扇形子弹的个数
	public int _sectorLineNum; //扇形发射个数 

	public float _sectorSpeedAdd = 20; //每一个扇形子弹速度差值
	public float _sectorSpeedMaxAdd = 40; //扇形子弹最大速度差值

	public float _sectorAccelerometer = 1; //扇形子弹加速度

	public float _sectorAngleOffset = 60; //向玩家发射扇形的偏移角度

	public float _sectorAngleSpeed = 2; //扇形发射角度，
	public float _sectorAngleAccelerometer = 0.1f; //扇形发射加速度

	private int _fireCircleCount;
	private float _fireCircleTimeCount;

	private int _fireCount;
	private float _fireTimeCount;

	/// <summary>
	/// Entering STATE_FIRE resets all counters; STATE_OVER never stays set, since it only loads the
	/// delay and recurses once into STATE_NORMAL.
	/// </summary>
	void changeState(int state)
	{
		_state = state;
		if (_state == STATE_FIRE)
			initFire();
		else if (_state == STATE_OVER)
		{
			_autoFireDelayCount = _autoFireDelayTime;
			changeState(STATE_NORMAL);
		}
	}

    public override void initAutoCountData()
    {
        base.initAutoCountData();
        // This only resets the state to normal; the counters are reset when the next round enters
        // STATE_FIRE.
        startState();
    }

	protected override void startBase ()
	{
		changeState (STATE_FIRE);

		// The pool is asked by prefab name, so the name is cached once here; without a sector
		// prefab the name stays null.
		if (_sectorBulletPrefabs)
			_sectorBulletPrefabsName = _sectorBulletPrefabs.name;
	}



	protected override void updateBase ()
	{
		if (_state == STATE_FIRE)
		{
			updateFireCircle();
			updateFire();
			// The round ends only when both the sector count and the ring count have been reached.
			if (_fireCount >= _sectorNum && _fireCircleCount >= _circleRowNum)
				changeState(STATE_OVER);
		}
	}



	public void startState()
	{
		_state = STATE_NORMAL;
	}





	protected override void updateAutoFire ()
	{
		if (_state == STATE_NORMAL)
		{
			if (isDie())
			{
				destroyLancher();
				return;
			}
			playFireAudio();
			changeState(STATE_FIRE);
		}

	}



	private void createBullet(Vector3 pos , float angle, float speed, float speedMax, float accelerometer, string bulletName)
	{
		// A spawn is skipped while enemy bullet fire is being cleared or when the pool returns no
		// bullet; beginTrachUpdate runs last, after the angle, speeds and acceleration are set.
		if(GameUpdate.isClearEnemyBulletFire())
			return;

		EnemyBulletStack st = EnemyFireManger.getInstance().getBulletFormPool(bulletName , _bulletType , pos);
		if(st == null)
			return;

        st.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        
		var bullet = st.getBulletBase ();
		if (bullet == null) {
			Debug.LogError ("This Bullet not EnemyBulletBase");
			return;
		}

		SetBulletAtk(_thisTransform, bullet, 0);
		bullet.setAngle(angle);
		bullet.setSpeed (speed);
		bullet.setSpeedMax (speedMax);
		bullet.setAccelerometer (accelerometer);
		
		bullet.beginTrachUpdate ();
	}



	private void initFire()
	{
		_fireCount = 0;
		_fireTimeCount = 0;
		_fireCircleCount = 0;
		_fireCircleTimeCount = 0;
	}

	private void updateFire()
	{
		if (_fireCount >= _sectorNum)
			return;

		_fireTimeCount += Time.deltaTime;
		// _autoSleepTime from the base class sets the gap between sectors. Even sectors start
		// _sectorAngleOffset degrees (60 by default) on one side of the hero direction and sweep
		// toward it, while odd sectors start on the other side and sweep back toward it.
		if (_fireTimeCount >= _autoSleepTime) 
		{
			float angle = BJGameTools.getInstance().getMinDistranceAngle(gameObject);

			if(_fireCount % 2 == 0)
			{
				fireSector(_thisTransform.position, angle - _sectorAngleOffset, false);
			}
			else
			{
				fireSector(_thisTransform.position, angle + _sectorAngleOffset, true);
			}

			_fireTimeCount = 0;
			_fireCount++;
		}
	}

	private void fireSector(Vector3 pos, float initialAngel, bool isReverse)
	{
		Vector3 firePos = pos;
		float accelerometer = _sectorAngleAccelerometer;
		float speed = _sectorAngleSpeed;

		// With _sectorAngleSpeed 2 and the default growth of 0.1, bullet offsets are 1, 3, 5.1,
		// 7.3 degrees (negated when reversed), because each step is the base speed plus an extra
		// amount that keeps growing.
		float angle = speed - 1;
		if(isReverse)
			angle = -speed + 1;
		float startAngel = 0;

		float radian = BJGameTools.DEGREES_TO_RADIANS * initialAngel;
		for (int i = 0; i < _sectorLineNum; i++) 
		{
			float angleCurrent = BJGameTools.DEGREES_TO_RADIANS * angle;
			float bulletZ = Mathf.Cos(radian + angleCurrent) * accelerometer;
			float bulletX = Mathf.Sin(radian + angleCurrent) * accelerometer;
			// Spawn points creep outward along each bullet's own direction by
			// _sectorAngleAccelerometer units per bullet, so later bullets start farther out.
			firePos.x += bulletX;
			firePos.z += bulletZ;

			float tempAngle = angle + initialAngel;
			// Speed rises by _sectorSpeedAdd per bullet (20, 40, 60 by default), so the sector
			// also spreads out in depth; every bullet shares the same speed cap.
			createBullet(firePos , tempAngle , (i + 1 ) * _sectorSpeedAdd, _sectorLineNum * _sectorSpeedMaxAdd, _sectorAccelerometer, _sectorBulletPrefabsName);

			if(isReverse)
				angle -= (speed + startAngel);
			else
				angle += (speed + startAngel);
			startAngel += _sectorAngleAccelerometer;
		}
	}

	private void updateFireCircle()
	{
		// Rings wait until at least one sector has fired.
		if (_fireCount < 1)
			return;

		if (_fireCircleCount >= _circleRowNum)
			return;

		_fireCircleTimeCount += Time.deltaTime;
		if (_fireCircleTimeCount >= _circleFireTime) 
		{
			_fireCircleTimeCount = 0;
			// This is integer division, so _circleLineNum must be above zero; 12 gives 30 degrees,
			// while 7 gives 51 and leaves a small gap. Each ring starts 25 degrees further round
			// than the one before.
			int perLineAngle = 360 / _circleLineNum;
			float angle = _fireCircleCount * 25;
			
			for (int i = 0; i < _circleLineNum; i++) 
			{
				float radian = BJGameTools.DEGREES_TO_RADIANS * angle;
				
				float bulletZ = Mathf.Cos(radian) * 1;
				float bulletX = Mathf.Sin(radian) * 1;
                
				// Ring bullets use the launcher's base bullet prefab and speed settings, and all
				// of them spawn at the launcher's own position.
				createBullet(_thisTransform.position , angle , _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer, _bulletPrefabsName);
				
				angle += (perLineAngle);
			}

			_fireCircleCount++;
		}

	}

}
