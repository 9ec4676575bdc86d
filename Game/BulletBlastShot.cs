/*
 * Enemy shell that flies straight and then bursts into debris bullets drawn from EnemyFireManger's
 * pool. Setters configure it before beginTrachUpdate. trackUpdate moves it until _blastDelayTime
 * passes. DestroyObj runs startBlast before the base teardown, so both the timer and the camera
 * check end in a burst. startBlast fires a quadrant spray when _isShot is set, a random fan when
 * the blast angle bounds differ, and even rings otherwise.
 */
using UnityEngine;

public class BulletBlastShot : EnemyBulletBase 
{
	bool	 _isShot;
	private buttle_type _debrisBulletType = buttle_type.enemy_buttle_one;
	private float _blastDelayTimeCount;
	private float _blastDelayTime = 1f;
	private string _shotBulletName;
	private int _debrisBulletNum = 10;
	private float _blastSpeed;
	private float _blastSpeedMax;
	private float _blastAccelerometer;
	private float _blastAngleMini;
	private float _blastAngleMax;
	private float _blastRandomSpeed;
	private int _lineCount = 1;
	private float _lineSpeedAdd = 20f;

	public void setLineCount(int lineCount)
	{
		_lineCount = lineCount;
	}

	public void setLineSpeedAdd(float lineSpeedAdd)
	{
		_lineSpeedAdd = lineSpeedAdd;
	}

	public void setBlastRandomAngle(float blastRandomSpeed, float angleMini,float angleMax,float blastSpeed,float blastSpeedMax, float blastAccelerometer)
	{
		_blastAngleMini = angleMini;
		_blastAngleMax = angleMax;
		_blastSpeed = blastSpeed;
		_blastSpeedMax = blastSpeedMax;
		_blastAccelerometer = blastAccelerometer;
		_blastRandomSpeed = blastRandomSpeed;
	}

	public void setShotBulletName(string name)
	{
		_shotBulletName = name;
	}

	public void setIsShot(bool isShot)
	{
		_isShot = isShot;
	}

	public void setBlastDelayTime(float time)
	{
		_blastDelayTime = time;
	}

	public void setDebrisBulletType(buttle_type debrisBulletType)
	{
		_debrisBulletType = debrisBulletType;
	}

	public void setDebrisBulletNum(int debrisBulletNum)
	{
		_debrisBulletNum = debrisBulletNum;
	}


	public override void beginTrachUpdate ()
	{
		// Turns by -_angle on top of the current rotation. An unset (zero) _speedMax becomes the
		// launch speed, which then caps or floors the speed, so the shell keeps that speed.
		this.transform.rotation = Quaternion.Euler(0,0,-_angle) * this.transform.rotation;

		if(_speedMax == 0)
		{
			_speedMax =  _speed;
		}

		_blastDelayTimeCount = 0;
	}

	protected override void DestroyObj ()
	{
		startBlast();
		base.DestroyObj();
	}


	protected override void trackUpdate()
	{
		_blastDelayTimeCount += Time.deltaTime;
		// Once the delay is reached the shell bursts and does not move that frame.
		if(_blastDelayTimeCount >= _blastDelayTime)
		{
			DestroyObj();
			return;
		}

		// Acceleration is added once per call, not per second. Example: speed 200, cap 200 and
		// accel 5 give 205, which is clamped to 200. A negative accel stops the speed at
		// _speedMax.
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


	protected virtual void startBlast()
	{

		if(_isShot)
		{
			float baseAngle = -_angle ;
			for(int i = 0 ; i < _debrisBulletNum ; i ++)
			{
				// angleLimit is _angle modulo 90, and each debris is fired at _angle minus a
				// random value in [-(90 - angleLimit), angleLimit]. Example: _angle 30 gives fire
				// angles from 0 to 90. Speed and cap use the int overload of Random.Range, so they
				// fall in 160–199 and 300–339.
				float angleLimit = _angle % 90f;
				float randomAngle = UnityEngine.Random.Range(  -(90f-angleLimit)  ,angleLimit ) ;
				float nowAngle = baseAngle + randomAngle;
				fire(-nowAngle,UnityEngine.Random.Range( -20 + 180 ,20 + 180),UnityEngine.Random.Range(300 , 340),1);//有随即速度
			}
		}
		else
		{
			if(_blastAngleMini != _blastAngleMax)
			{
				float angle = _blastAngleMini;
				for(int i = 0 ; i < _debrisBulletNum ; i ++)
				{
					float randomSpeed = UnityEngine.Random.Range( -_blastRandomSpeed  ,_blastRandomSpeed ) ;
					// Each debris gets its own random angle within the bounds and one random
					// offset, which is added to both speed and cap.
					angle = UnityEngine.Random.Range( _blastAngleMini ,_blastAngleMax ) ;

					fire(angle,_blastSpeed + randomSpeed ,_blastSpeedMax + randomSpeed,_blastAccelerometer);//有随即速度
				}
			}
			else
			{
				// The ring is split evenly: 7 debris gives steps of about 51.4°.
				float prerAngle =  360f / _debrisBulletNum ;
				float baseAngle = _angle ;
				for(int j = 0 ; j < _lineCount ; j ++)
				{
					for(int i = 0 ; i < _debrisBulletNum ; i ++)
					{
						// baseAngle is not reset between rings. After a full ring it has moved
						// 360°, so every ring repeats the same directions, only faster: with speed
						// 100 and an add of 20, the rings fly at 100, 120 and 140.
						fire(baseAngle,_blastSpeed + j * _lineSpeedAdd,_blastSpeedMax,_blastAccelerometer);
						baseAngle += prerAngle;
					}
				}
			}
		}
	}

	private void fire(float angle , float bulletSpeed , float bulletSpeedMax ,float bulletAccelerometer)
	{
		// Nothing is fired while the clear-enemy-bullet check is on or when the pool returns no
		// bullet. beginTrachUpdate comes last because it reads the angle and speeds set just
		// before it.
		if(GameUpdate.isClearEnemyBulletFire())
		{
			return;
		}

		EnemyBulletStack  smallBullet = EnemyFireManger.getInstance().getBulletFormPool(_shotBulletName,_debrisBulletType,_thisTransform.position);
		if(smallBullet == null)
		{
			return;
		}

		smallBullet.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
		EnemyBulletBase bulletBase = smallBullet.getBulletBase ();
		if (bulletBase == null) {
			Debug.LogError ("This Bullet not EnemyBulletBase");
			return;
		}

		bulletBase.setAngle (angle);
		bulletBase.setSpeed (bulletSpeed);
		bulletBase.setSpeedMax (bulletSpeedMax);
		bulletBase.setAccelerometer (bulletAccelerometer);
		bulletBase.beginTrachUpdate ();
	}

	protected override void DestroyChecker()
	{
		// Leaving the camera also goes through DestroyObj, so the shell bursts there as well.
		if(GameTools.getInstance().checkOutCameraLimit(Camera.main,gameObject,-3))
		{
			DestroyObj();
		}
	}
}
