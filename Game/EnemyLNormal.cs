/*
 * Fires from several muzzles: startBase collects the child transforms of _firePointsObj as
 * muzzles. On each auto-fire cycle, the muzzle group is rotated to the current sweep angle. Then
 * one of three modes fires: random muzzles, which add a random speed bonus and position offset;
 * round-robin muzzles; or every muzzle. Each pooled bullet is configured from this launcher's
 * fields, and _isLockHeroOne flips after every bullet. The sweep angle and self-rotation advance
 * after each cycle, or in autoDelayStart when _isLauncherGruopAngle is set. initAutoCountData
 * resets the angle and counters.
 */
using UnityEngine;
using System.Collections.Generic;

//自動發射炮台
public class EnemyLNormal : EnemyLauncherFree
{
		
		//炮台旋轉範圍
		/// <summary>
		/// 炮台角度最小值360 代表 0
		/// </summary>
		public float _launcherAngleMini;

		/// <summary>
		/// The _launcher angle.
		/// </summary>
		public float _launcherAngle;
		/// <summary>
		/// Current muzzle-group angle; it starts at _launcherAngle and is advanced by
		/// updateLauncherAngle.
		/// </summary>
		private float _launcherAngleCount;

		/// <summary>
		/// 炮台改變角度最大值
		/// </summary>
		public float _launcherAngleMax = 360;

		/// <summary>
		/// 炮台改變角度速度
		/// </summary>
		public float _launcherAngleSpeed;
		public float _launcherAngleSpeedMax;
		public float _launcherAngleSpeedAcc;
		/// <summary>
		/// Current sweep step per update; its sign flips at the pendulum bounds.
		/// </summary>
		private float _luancherAngleSpeedCount;
		
		
		
		public bool _isLauncherPendulumClock;//是否為擺鐘效果
		public bool _isLauncherGruopAngle;//子弹组角度是否和发射器的相对角度一样
		public bool _isLockHero;
		public float _lockHeroMoveTime;
		public float _leftMax, _rightMax;

		public float _addSpeed;
		//發射炮口
		public Transform _firePointsObj;
		public int fireNum = 1;
		private List<Transform> _firePoints;
		
		/// <summary>
		/// Flips after every bullet, so bullets alternate true and false across a cycle and the
		/// last value carries into the next cycle.
		/// </summary>
		private bool _isLockHeroOne;
		public int _randomNum = 1;
		
		private float _rotateBulletAngle;//子彈旋轉角度
		//子弹旋转
		public float _rotateBulletAngleSpeed;//旋轉角度過渡速度
		public float _rotateBulletDelayTime;//旋轉角度過渡速度延遲時間
	
		public bool _isSequencePoint;//炮台順順序發射
		/// <summary>
		/// Round-robin muzzle index that persists between cycles; initAutoCountData resets it.
		/// </summary>
		private int count;
		public bool _isRandomPoint;//炮台隨機亂序發射
		
		public float _addBulletMoveSpeed;
		/// <summary>
		/// Reset to 0 every cycle, so only random mode adds bonus speed.
		/// </summary>
		private float _addBulletMoveSpeedRandom;
		public float _addBullet_Random_offx;//随机x坐标偏移量
		public float _addBullet_Random_offy;//随机y坐标偏移量
	
		//子弹延迟发射
		public bool _isBulletSleep;//子彈是否延遲設置
		public float[] _bulletSleepTime;//子弹发射延迟时间 子弹延时操作
		public bool _bulletSleepLockHero;//子弹延迟发射是否锁定英雄
	
		/// <summary>
		/// Round-robin index into _bulletSleepTime that persists across cycles until
		/// initAutoCountData resets it.
		/// </summary>
		private int bulletSleepTimeId;


		public EnemyLNormal ()
		{
		}
		//炮台旋轉速度
		public float lancherRotate;//更新发射器角度
		//开火特效
		public GameObject _startFireEffect;
		
		protected override void startBase ()
		{
				//初始化发射炮口数组
				_firePoints = new List<Transform> ();
				// Enumerating a Transform yields only its direct children, in hierarchy order.
				foreach (Transform i in _firePointsObj) {
						i.gameObject.SetActive (false);
						_firePoints.Add (i);
				}

				//初始化参数
				initLauncherAngleData ();
				_launcherAngleCount = _launcherAngle;

				_isLockHeroOne = true;
		}

		//初始化自動硬直數據
		public override void initAutoCountData ()
		{
				base.initAutoCountData ();
				_launcherAngleCount = _launcherAngle;
				//清除原先計數
				bulletSleepTimeId = 0;
				count = 0;
		}

		protected override void updateBase ()
		{
		}

		protected override void updateAutoFire ()
		{
				if (isDie ()) {
						destroyLancher ();
						return;
				}

				//播放冲锋枪声音
				playFireAudio ();

				// Set before firing, so each muzzle's world eulerAngles.z already includes the
				// sweep angle when it is read below.
				_firePointsObj.transform.localRotation = Quaternion.Euler (0, 0, _launcherAngleCount);

							
				_addBulletMoveSpeedRandom = 0;


				if (_isRandomPoint) {
						//开火
						for (int i = 0; i < _randomNum; i++) {
								// The integer Range excludes its upper bound, so any muzzle can be
								// picked, including the same muzzle twice in one cycle.
								int randomCount = UnityEngine.Random.Range (0, _firePoints.Count);
								Transform firePoints = _firePoints [randomCount];
								// The bonus is drawn again for each bullet, and fire adds it to
								// both the start speed and the maximum speed.
								_addBulletMoveSpeedRandom = UnityEngine.Random.Range (0, _addBulletMoveSpeed);
								float offx = UnityEngine.Random.Range (-_addBullet_Random_offx, _addBullet_Random_offx);//x轴偏差
								float offy = UnityEngine.Random.Range (-_addBullet_Random_offy, _addBullet_Random_offy);//y轴偏差
								//随机生成子弹
								fire (firePoints.eulerAngles.z + _addFireAngle, firePoints.position + new Vector3 (offx, offy, 0), _isLockHeroOne);
								_isLockHeroOne = !_isLockHeroOne;
						}
				} else if (_isSequencePoint) {
						//依次开火
						for (int i=0; i<fireNum; i++) {
								// For example, with 3 muzzles and fireNum 2, the first cycle fires
								// muzzles 0 and 1 and the next fires 2 and 0.
								Transform firePoints = _firePoints [count];
								count++;
								if (count >= _firePoints.Count) {
										count = 0;
								}
								fire (firePoints.eulerAngles.z + _addFireAngle, firePoints.position, _isLockHeroOne);
								_isLockHeroOne = !_isLockHeroOne;
						}
				} else {
						//每个发射口逐一开火
						for (int i=0; i<_firePoints.Count; i++) {
								Transform firePoints = _firePoints [i];
								fire (firePoints.eulerAngles.z + _addFireAngle, firePoints.position, _isLockHeroOne);
								_isLockHeroOne = !_isLockHeroOne;
						}
				}






				//不断改变炮口爆发角
				if (!_isLauncherGruopAngle) {
						// When the group-angle flag is off, the sweep advances after every cycle;
						// otherwise autoDelayStart advances it.
						updateLauncherAngle ();//更新炮台方向角
						if (lancherRotate != 0) {
								updateLancherRotate ();//更新自身旋转角
						}
				}
		}
		//发射延时执行动作
		protected override void autoDelayStart ()
		{
				if (_isLauncherGruopAngle) {
						updateLauncherAngle ();
						if (lancherRotate != 0) {
								updateLancherRotate (); 
						}
				} 
	
		}

		//更新自身旋转角
		protected void updateLancherRotate ()
		{
				// Adds lancherRotate degrees to the whole launcher's z rotation on each call.
				_thisTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, (_thisTransform.eulerAngles.z + lancherRotate)));
		}
	
	
		//此处角度开火，角度为子弹飞行方向
		protected void fire (float angle, Vector3 positon, bool isLockHeroOne)
		{
				if (GameUpdate.isClearEnemyBulletFire () == true) {
						return;
				}

				// The bullet spawns at the given muzzle position (plus any random offset), not at
				// the launcher.
				EnemyBulletStack bullet = EnemyFireManger.getInstance ().getBulletFormPool (_bulletPrefabsName, _bulletType, positon);
				if (bullet == null) {
						return;
				}
				bullet.transform.parent = BJGameTools.getInstance ().getEnemyBulletParent ().transform;
				BulletNormal bulletBase = (BulletNormal)bullet.getBulletBase ();
				if (bulletBase == null) {
						Debug.LogError ("This Bullet not EnemyBulletBase");
						return;
				}
				startFireEffect (positon);
				SetBulletAtk (_thisTransform, bulletBase);

				// Each bullet gets its own new launcher instance, created at this launcher's
				// position and handed to the bullet.
				if (_autoLauncherObj) {
						GameObject Prefab = (GameObject)Instantiate (_autoLauncherObj);//不销毁的对象
						Prefab.transform.parent = BJGameTools.getInstance ().getLauncherDestroyParent ().transform;
						Prefab.transform.position = _thisTransform.position;
						Prefab.SetActive (true);
			
						EnemyLauncherBase autoLauncherBase = Prefab.GetComponent<EnemyLauncherBase> ();
						bulletBase.setAutoLauncherBase (autoLauncherBase, _autoBulletLFireCount); 
						bulletBase.setOpenLauncherFireDelay (_isOpenLauncherFireDelay);
						bulletBase.setLancherFireDestroyThis (_isLancherFireDestroythis);
				}
		
				bulletBase.IsBulletSleep = _isBulletSleep;
				if (_isBulletSleep) {
						bulletBase.BulletSleepLockHero = _bulletSleepLockHero;//子弹延迟发射是否锁定英雄
						// Delay times are used round-robin; with {0.5, 1} the bullets get 0.5, 1,
						// 0.5, and so on.
						bulletBase.BulletSleepTime = _bulletSleepTime [bulletSleepTimeId];
						bulletSleepTimeId++;
						if (bulletSleepTimeId >= _bulletSleepTime.Length) {
								bulletSleepTimeId = 0;
						}
				}

				bulletBase.IsInheritBulletAngle = _isInheritBulletAngle;
				bulletBase.BulletAngleMini = _bulletAngleMini;
				bulletBase.BulletAngleMax = _bulletAngleMax;
				bulletBase.BulletAngle = _bulletAngle;
				bulletBase.BulletAngleSpeedAdd = _bulletAngleSpeedAdd;
				bulletBase.IsUpdateBulletAngle = _isUpdateBulletAngle;
		
				bulletBase.LeftMax = _leftMax;
				bulletBase.RightMax = _rightMax;
						
				bulletBase.AddSpeed = _addSpeed;
				
				bulletBase.setNotCheckSceneTime (this._notCheckSceneTime);
				bulletBase.setIsLockHero (_isLockHero);
		
				bulletBase.setIsLockHeroOne (isLockHeroOne);
				bulletBase.setLockHeroMoveTime (_lockHeroMoveTime);
		
				bulletBase.setAngle (angle);
				bulletBase.setSpeed (_bulletSpeed + _addBulletMoveSpeedRandom);
				bulletBase.setSpeedMax (_BulletSpeedMax + _addBulletMoveSpeedRandom);
				bulletBase.setAccelerometer (_bulletAccelerometer);

				bulletBase.setBulletRotateData (_rotateBulletAngle, _rotateBulletAngleSpeed, _rotateBulletDelayTime);
				bulletBase.beginTrachUpdate ();
		}
	
		//初始化旋转参数
		private void initLauncherAngleData ()
		{
				// The sweep step restarts at the configured speed, which drops any accumulated
				// acceleration and any sign flip.
				_luancherAngleSpeedCount = _launcherAngleSpeed;
		}
		//改变旋转方向
		private void initReversal ()
		{
				initLauncherAngleData ();
		}

		//更新炮台方向角
		private void updateLauncherAngle ()
		{
		
				// With positive acceleration, the step grows until its magnitude passes |max| and
				// is then set to max. For example, 1 with +0.5 and max 3 gives 1.5, 2, 2.5, 3,
				// then 3.
				if (_launcherAngleSpeedAcc > 0) {
						_luancherAngleSpeedCount += _launcherAngleSpeedAcc;
						if (Mathf.Abs (_luancherAngleSpeedCount) > Mathf.Abs (_launcherAngleSpeedMax)) {
								_luancherAngleSpeedCount = _launcherAngleSpeedMax;
						}
				} else if (_launcherAngleSpeedAcc < 0) {
						// With negative acceleration, the step is set to max once its magnitude
						// falls below |max|. For example, 5 with -1 and max 2 gives 4, 3, 2, then
						// 1, which is clamped back to 2.
						_luancherAngleSpeedCount += _launcherAngleSpeedAcc;
						if (Mathf.Abs (_luancherAngleSpeedCount) < Mathf.Abs (_launcherAngleSpeedMax)) {
								_luancherAngleSpeedCount = _launcherAngleSpeedMax;
						}
				}
				_launcherAngleCount += _luancherAngleSpeedCount;
				// Pendulum mode clamps the angle to [mini, max] and reverses the step. For
				// example, with bounds 0 to 90 and a step of 10, 85 becomes 95, which is clamped
				// to 90 and the step becomes -10. Without pendulum mode the angle grows without
				// limit.
				if (_isLauncherPendulumClock) {
						if (_launcherAngleCount <= _launcherAngleMini) {
								_launcherAngleCount = _launcherAngleMini;
								_luancherAngleSpeedCount = -_luancherAngleSpeedCount;
						}
						if (_launcherAngleCount >= _launcherAngleMax) {
								_launcherAngleCount = _launcherAngleMax;
								_luancherAngleSpeedCount = -_luancherAngleSpeedCount;
						}
				}
		}
	
		//开火动画
		private void startFireEffect (Vector3 postion)
		{
				// The effect is instantiated once per bullet at the muzzle; it is not parented or
				// destroyed here.
				if (_startFireEffect == null) {
						return;
				}
				
				GameObject Prefab = (GameObject)Instantiate (_startFireEffect);//不销毁的对象
				Prefab.transform.position = postion;
				Prefab.SetActive (true);
		}

}
