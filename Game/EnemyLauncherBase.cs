/*
 * Shared base class for enemy launchers. Start caches the transform and prefab name, finds an
 * optional chained launcher, loads audio, and then calls the startBase hook. Update runs only when
 * the game is not paused or in a camera effect, when the launcher is started and activated, and
 * when auto-fire is on. controllFireUpdate then waits out the super delay and calls updateBase and
 * updateAutoTime. That timer switches between a start-delay phase and a fire phase. It calls
 * updateAutoFire every _autoSleepTime and autoDelayStart when a fire window closes. Subclasses
 * plug in through these hooks.
 */
using UnityEngine;
using BJFramework;
using BJAnalysis;

public class EnemyLauncherBase : MonoBehaviour
{ 
	
	private const int AUTO_TIME_STARTDELAY = 0;
	private const int AUTO_TIME_FIRE = 1;
	private const int AUTO_TIME_FIRE_DELAY = 2;

		/// <summary>
		/// 子弹的模型
		/// </summary>
	public GameObject bulletPrefabs;
	/// <summary>
	/// The pool key that subclasses pass when taking bullets. bulletPrefabs must be assigned,
	/// because Start reads its name.
	/// </summary>
	protected string _bulletPrefabsName;
		/// <summary>
		/// 此炮台行动启动延迟
		/// </summary>
	public float _superDelayTime;
	/// <summary>
	/// Only initAutoCountData loads this from _superDelayTime. Without that call it starts at 0, so
	/// there is no super delay.
	/// </summary>
	private float _superDelayTimeCount;

		/// <summary>
		/// 此炮台激活延迟
		/// </summary>
	public float _activateDelayTime;

		/// <summary>
		/// 是否自动开火
		/// </summary>
	public bool _isAutoFire = true;

	public float _autoStartDelayTime;
	public float _autoFireDelayTime;
	public float _autoSleepTime;
	/// <summary>
	/// All three counters start at 0. On the first timed frame the start delay therefore ends at
	/// once and the first volley fires right away.
	/// </summary>
	protected float _autoStartDelayCount;
	protected float _autoFireDelayCount;
	protected float _autoSleepCount;
	
	public buttle_type _bulletType;

	public float _bulletSpeed;
		public float _BulletSpeedMax;
		public float _bulletAccelerometer;
			//自动开火时,角度范围,及偏移动值
		public float _bulletAngleMini;
		public float _bulletAngleMax;
		public float _bulletAngle;
		public float _bulletAngleSpeedAdd;
		
		/// <summary>
		/// 攻击力
		/// </summary>
	protected float _atk;
		/// <summary>
		/// 速度
		/// </summary>
	protected float _speed;
	
	protected Buttle_Owner_Type _ownerType;
	
	protected Transform _thisTransform;
	
	protected bool _isStart = true;
	/// <summary>
	/// 是否放声音
	/// </summary>
	public bool _isAutoLauncherSound = true;
	private AudioControl _fireAudio;
	
	
	protected bool _isDie;
	
	public GameObject _autoLauncherObj;
	public int _autoBulletLFireCount;
	public bool _isLancherFireDestroythis;
	protected EnemyLauncherBase _autoLancherBase;
	public bool _isOpenLauncherFireDelay;
	
	/// <summary>
	/// true 子弹角度偏差
	/// </summary>
	public bool _isInheritBulletAngle = true;
	
	/// <summary>
	/// 0 means an unlimited number of fire windows. A positive value drops by one per closed
	/// window, and the launcher is torn down when it reaches 0.
	/// </summary>
	private int _thisAutoBulletLFrieCount;
	
	public bool _isUpdateBulletAngle;
	protected float _addFireAngle;
	
	private float _fireTimeTempCount;
	
	private int _autoTimeState;
	
	public float _notCheckSceneTime;
	
	protected bool isPause;
	
	public void setIsNotCheckSceneTime(float time) {
		_notCheckSceneTime = time;
	}
	
	public void setAddFireAngle(float addFireAngle) {
		_addFireAngle = addFireAngle;
	}

	void Awake() {

	}
	
	public virtual void initAutoCountData()
	{
		_autoStartDelayCount = 0;
		_autoFireDelayCount = 0;
		_autoSleepCount = 0;
		_fireTimeTempCount = 0;
		_superDelayTimeCount = _superDelayTime;
		_autoTimeState = AUTO_TIME_STARTDELAY;
	}
	
	public void setAutoBulletLFireCount(int autoCount) {
		_thisAutoBulletLFrieCount = autoCount;
	}
	
	/// <summary>
	/// 设置对象攻击力
	/// </summary>
	/// <param name="atk"></param>
	public void setAtk(float atk) {
		_atk = atk;
	}
	
	/// <summary>
	/// 是否自动开火
	/// </summary>
	public bool isAutoFire() {
		return _isAutoFire;
	}
	/// <summary>
	/// 设置是否自动开火
	/// </summary>
	/// <param name="autoFrie"></param>
	public void setAutoFrie(bool autoFrie) {
		_isAutoFire = autoFrie;
	}
	
	/// <summary>
	/// 设置对象速度
	/// </summary>
	/// <param name="speed"></param>
	public void setSpeed(float speed) {
		_speed = speed;
	}
	
	void Start () {
		_thisTransform = this.transform;
		_autoFireDelayCount = _autoFireDelayTime;
		
		_bulletPrefabsName = bulletPrefabs.name;
		
		if(_autoLauncherObj) {
			_autoLancherBase = _autoLauncherObj.GetComponent<EnemyLauncherBase>();
		}
		
		initAudio();
		startBase();
	}
	
	protected virtual void initAudio() {
		_fireAudio = this.GetComponent<AudioControl>();
	}
	
	void Update () {
		if(BJGameTools.getInstance().isPause()) {
			return;
		}
		if (StateManger.getInstance().GameState == eGame_World_State.cameraEffect) {
			return;
		}
		
		if(!_isStart) {
			return;
		}	
		
		// Only launchers with a limited count are torn down while enemy bullets are being cleared.
		if(_thisAutoBulletLFrieCount != 0) {
			if(GameUpdate.isClearEnemyBulletFire()) {
				destroyLancher();
				return;
			}
		}
		

		if(!updateActivateDelay()) {
			return;
		}
		if(!_isAutoFire) {
			return;
		}
		
		controllFireUpdate();
	}
	/// <summary>
	/// check是否运行开火,
	/// 如果在super时间内,再执行一些action
	/// </summary> 
	/// <returns> true 你可以开火了</returns>
	public bool updateActivateDelay() {
		// The public field is used up in place. A value of 1.5 blocks firing for about 1.5 seconds
		// and then stays at 0.
		_activateDelayTime -= Time.deltaTime;
		if(_activateDelayTime > 0)
			return false;
		_activateDelayTime = 0;
		return true;
	}
	
	public virtual void controllFireUpdate() {
		_superDelayTimeCount -= Time.deltaTime;
		
		if(_superDelayTimeCount > 0) {
			return;
		}
		
		updateBase();
		updateAutoTime();
	}
	
	/// <summary>
	/// Begins the lancher temp.
	/// </summary>
	public virtual void beginLauncherDie() {
		_isDie = true;
		// The launcher is moved under the launcher-destroy parent. Subclasses check isDie in their
		// update to finish the teardown.
		_thisTransform.parent = BJGameTools.getInstance ().getLauncherDestroyParent().transform;
	}
	
	protected bool isDie() {
		return _isDie;
	}
	
	/// <summary>
	/// Destroies the lancher.
	/// </summary>
	public virtual void destroyLancher() {
		_isStart = false;
		// Unity's overloaded equality makes this true for a component that has already been
		// destroyed.
		if(null == this) {
			return;
		}
		
		if(this.gameObject) {
			// The object is deactivated rather than destroyed, so it can be reused through
			// startLauncher.
			this.gameObject.SetActive(false);
		} else {
			Debug.Log("destroyLancher gameObject NULL");
		}
	}
	
	/// <summary>
	/// Starts the launcher.
	/// </summary>
	public virtual void startLauncher() {
		this.gameObject.SetActive(true);
		_isStart = true;
	}
	

	
	protected virtual void updateAutoTime() {
 		float deltaTime = Time.deltaTime;
 		if(_autoTimeState == AUTO_TIME_STARTDELAY) {
			_autoStartDelayCount -= deltaTime;
		if (_autoStartDelayCount < 0) {
				_autoTimeState = AUTO_TIME_FIRE;
			}
		} else if(_autoTimeState == AUTO_TIME_FIRE) {			
			_autoSleepCount -= deltaTime;
		    // With _autoSleepTime 0.25 and _autoFireDelayTime 1, volleys fire at accumulated times
		    // 0.25, 0.5, 0.75 and 1.0. The fourth volley closes the window, and the start delay
		    // follows.
		    if (_autoSleepCount <= 0) {
				_autoSleepCount = _autoSleepTime;
				updateAutoFire();
				_fireTimeTempCount += _autoSleepTime;
				// If _autoFireDelayTime is 0 or less, the window never closes and volleys continue
				// every _autoSleepTime.
				if(_fireTimeTempCount >= _autoFireDelayTime && _autoFireDelayTime > 0) {
					_autoTimeState = AUTO_TIME_STARTDELAY;
					_autoFireDelayCount = _autoFireDelayTime;
					_autoStartDelayCount = _autoStartDelayTime;
					autoDelayStart();
					_fireTimeTempCount = 0;
					
					// A count of 0 means unlimited, so it is never decremented.
					if(_thisAutoBulletLFrieCount == 0) {
						return;
					}
					_thisAutoBulletLFrieCount--;
					if(_thisAutoBulletLFrieCount <= 0) {
						destroyLancher();
					}
				}
			}
 		}
	}
	
	public bool isLauncherFireState() {
		// This is true only during the fire phase, not during the start delay.
		return _autoTimeState == AUTO_TIME_FIRE;
	}
	
	/// <summary>
	/// Autos the delay start.
	/// </summary>
	protected virtual void autoDelayStart() {
		
	}
	
	protected virtual void startBase() {
		
	}
	
	protected virtual void updateBase() {

	}
	
	protected virtual void updateAutoFire() {
		
	}
	
	/// <summary>
	/// Plaies the fire audio.
	/// </summary>
	protected virtual void playFireAudio() {
		// No sound plays if sound is switched off or the object has no AudioControl.
		if(!_isAutoLauncherSound) {
			return;
		}
		if(_fireAudio == null) {
			return;
		}
		_fireAudio.Play();
	}
	
	
	/// <summary>
	/// Fire
	/// </summary>
	public virtual void fire() {
		Debug.LogError("Use EnemyLauncherBase.fire ");
	}
	
	public void SetBulletAtk(Transform lancherObj, EnemyBulletBase bullet, int bulletId = 0) {
		// Attack is always set to 1. _atk, lancherObj and bulletId are not used.
		bullet.setAtk(1);
	}
}
