using UnityEngine;

/// <summary>
/// Base of the enemy bullet behaviours (one of each sits on an EnemyBulletStack, only the fired one
/// enabled) and of the free lasers. A launcher sets angle, speed and the rest, then calls
/// beginTrachUpdate; each frame the bullet flies (trackUpdate), checks (checkCol) and goes back to
/// its stack's pool once off screen (DestroyChecker, DestroyObj).
/// </summary>
public class EnemyBulletBase : MonoBehaviour
{
	protected float _angle;
	protected float _angleMax;
	protected float _angleAccelerometer;
	protected float _speed;
	protected float _speedMax;
	protected float _accelerometer;
	protected Transform _thisTransform;

	private float _atk;
	private EnemyBulletStack _bulletStack;

	//子弹携带的发射器
	private EnemyLauncherBase _autoLauncherBase;
	private bool _isOpenLauncherFireDelay;
	private bool _isLancherFireDestroyThis;
	private GameObject _launcherObj;

	//不检测出屏的时间
	private float _notCheckSceneTime;

	//子弹旋转: 延迟后以 _rotateAngleSpeed 转向 _rotateAngle
	private float _rotateAngle;
	private float _rotateAngleSpeed;
	private float _rotateDelayTime;

	public bool IsInheritBulletAngle { get; set; }

	void Awake()
	{
		_thisTransform = transform;
	}

	void Start()
	{
		startBase();
	}

	void Update()
	{
		if(BJGameTools.getInstance().isPause())
			return;
		if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect)
			return;

		if(_notCheckSceneTime > 0)
			_notCheckSceneTime -= Time.deltaTime;
		updateBulletRotate();

		trackUpdate();
		updateAutoLauncher();
		// A bullet that went back to its pool this frame stops here.
		if(!enabled)
			return;
		checkCol();
		if(!enabled)
			return;
		DestroyChecker();
	}

	void LateUpdate()
	{
		if(BJGameTools.getInstance().isPause())
			return;
		updateLateBase();
	}

	/// <summary>
	/// A pooled bullet comes back as a fresh one: what one launcher set does not carry over to the
	/// next, which may set less.
	/// </summary>
	void OnDisable()
	{
		_angle = _angleMax = _angleAccelerometer = 0;
		_speed = _speedMax = _accelerometer = 0;
		_notCheckSceneTime = 0;
		_autoLauncherBase = null;
		_launcherObj = null;
	}

	public virtual void beginTrachUpdate()
	{
	}

	public virtual void updateLateBase()
	{
	}

	protected virtual void startBase()
	{
	}

	protected virtual void trackUpdate()
	{
		trackTranslate();
	}

	protected virtual void checkCol()
	{
	}

	/// <summary>
	/// 出屏回收
	/// </summary>
	protected virtual void DestroyChecker()
	{
		if(_notCheckSceneTime > 0)
			return;
		if(GameTools.getInstance().checkOutCamera(Camera.main, gameObject))
		{
			DestroyObj();
		}
	}

	/// <summary>
	/// Returns the bullet to its stack's pool. A launcher it carries stops too, unless it is
	/// already firing its burst where the bullet split.
	/// </summary>
	protected virtual void DestroyObj()
	{
		if(_autoLauncherBase != null && !_autoLauncherBase.isLauncherFireState())
		{
			_autoLauncherBase.destroyLancher();
		}
		_autoLauncherBase = null;

		if(_bulletStack != null)
		{
			GameUpdate.gamePool.RecycleBulletPoolObj(_bulletStack);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 直线飞行: speed moves by the acceleration each frame and stops at _speedMax.
	/// </summary>
	protected void trackTranslate()
	{
		_speed += _accelerometer;
		if(_accelerometer > 0)
		{
			if(Mathf.Abs(_speed) > Mathf.Abs(_speedMax))
			{
				_speed = _speedMax;
			}
		}
		else if(_accelerometer < 0)
		{
			if(Mathf.Abs(_speed) < Mathf.Abs(_speedMax))
			{
				_speed = _speedMax;
			}
		}

		_thisTransform.Translate(0, Time.deltaTime * _speed, 0);
	}

	/// <summary>
	/// While in formation, the bullet goes when the launcher that holds the formation is gone.
	/// </summary>
	protected void updateLauncherDestroy()
	{
		if(_launcherObj == null || !_launcherObj.activeInHierarchy)
		{
			DestroyObj();
		}
	}

	/// <summary>
	/// The carried launcher rides on the bullet; with _isLancherFireDestroyThis the bullet goes
	/// once the launcher starts its burst.
	/// </summary>
	private void updateAutoLauncher()
	{
		if(_autoLauncherBase == null || !enabled)
			return;
		_autoLauncherBase.transform.position = _thisTransform.position;
		if(_isLancherFireDestroyThis && _autoLauncherBase.isLauncherFireState())
		{
			DestroyObj();
		}
	}

	private void updateBulletRotate()
	{
		if(_rotateAngleSpeed == 0)
			return;
		if(_rotateDelayTime > 0)
		{
			_rotateDelayTime -= Time.deltaTime;
			return;
		}
		float step = _rotateAngleSpeed * Time.deltaTime;
		if(Mathf.Abs(_rotateAngle - _angle) <= step)
		{
			_angle = _rotateAngle;
			_rotateAngleSpeed = 0;
		}
		else
		{
			_angle += _rotateAngle > _angle ? step : -step;
		}
		_thisTransform.rotation = Quaternion.Euler(0, 0, _angle);
	}

	public void setAngle(float angle)
	{
		_angle = angle;
	}

	public void setSpeed(float speed)
	{
		_speed = speed;
	}

	public void setSpeedMax(float speedMax)
	{
		_speedMax = speedMax;
	}

	public void setAccelerometer(float accelerometer)
	{
		_accelerometer = accelerometer;
	}

	public void setAtk(float atk)
	{
		_atk = atk;
	}

	public float GetAtk()
	{
		return _atk;
	}

	public void setBulletRotateData(float rotateAngle, float rotateAngleSpeed, float rotateDelayTime)
	{
		_rotateAngle = rotateAngle;
		_rotateAngleSpeed = rotateAngleSpeed;
		_rotateDelayTime = rotateDelayTime;
	}

	public void setAutoLauncherBase(EnemyLauncherBase launcher, int fireCount)
	{
		_autoLauncherBase = launcher;
		launcher.setAutoBulletLFireCount(fireCount);
	}

	public void setOpenLauncherFireDelay(bool isOpen)
	{
		_isOpenLauncherFireDelay = isOpen;
	}

	public void setLancherFireDestroyThis(bool isDestroy)
	{
		_isLancherFireDestroyThis = isDestroy;
	}

	public void setNotCheckSceneTime(float time)
	{
		_notCheckSceneTime = time;
	}

	public void setLauncherObj(GameObject launcher)
	{
		_launcherObj = launcher;
	}

	public void setBulletStack(EnemyBulletStack stack)
	{
		_bulletStack = stack;
	}
}
