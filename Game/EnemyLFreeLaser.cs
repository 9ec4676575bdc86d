/*
 * Spawns free-laser bullets from a prefab on each auto-fire cycle, either one at a fixed angle or
 * one aimed at each player present, and passes every laser its warning, fire and fade timing,
 * widths and colors. The spawned lasers are kept in _laserFreeBullets, moved onto the launcher
 * every update while firing, and destroyed at the start of the next cycle, on a return to normal
 * state, or when the launcher dies. After each spawn, an optional end-target object is placed on
 * the first point of a randomly picked path and, once the warning time has passed, set looping
 * along that path with iTween. randomPathId carries the chosen path from resetTargetPostion to the
 * delayed laserMoveTarget call.
 */
using UnityEngine;
using System.Collections;

//自動發射炮台
public class EnemyLFreeLaser : EnemyLauncherFree
{
		////啓動警告時間
		public float _fireTime = 3;
		public float _overTime = 1;
		public float _warningTime = 2;//預警時間
		public float _warningStartWidth = -1f;
		public float _warningMaxWidth = 10f;
		public float _warningWidthSpeed = 0.1f;
	
		public float _laserStartWidth = -1;
		public float _laserMaxWidth = 30;
		public float _laserSmallWidth = 20;
		public float _laserWidthSpeed = 0.2f;
		public float _fadeSpeed = 100f;
	
		////其它
		public Color _laserSmallColor;
	
		public Color _laserBigColor;

		//機體瞄準
		public bool isLockHero;
		public GameObject _laserFreePrefabs;
		/// <summary>
		/// Flight angle used for the single laser when isLockHero is off.
		/// </summary>
		public float _fireAngle;

		private int _state;

		private const int STATE_NORMAL = 0;
		private const int STATE_FIRE = 1;

		/// <summary>
		/// Loop duration for each path, matched by index to _laserEndMovePath; the end target only
		/// moves when both lists have the same non-zero length.
		/// </summary>
		public System.Collections.Generic.List<float> _laserEndMoveTime;
		public System.Collections.Generic.List<iTweenPathController> _laserEndMovePath;
		public GameObject _laserEndTarget;
		/// <summary>
		/// Lasers spawned in the current cycle; this launcher owns them and removes them through
		/// destroyObj.
		/// </summary>
		private System.Collections.Generic.List<GameObject> _laserFreeBullets = new System.Collections.Generic.List<GameObject> ();
		/// <summary>
		/// Picked in resetTargetPostion and read again in laserMoveTarget after the Invoke delay,
		/// so both calls use the same path and time.
		/// </summary>
		private int randomPathId;

		public EnemyLFreeLaser ()
		{
		}
	
	
		//飞行轨迹参数
		private static Hashtable optionsHash = new Hashtable ();

		protected override void startBase ()
		{
				changeState (STATE_NORMAL);
		}
	
		public float getLaserAllTime ()
		{
				// Total laser lifetime; with the defaults this is 3 + 1 + 2 = 6 seconds.
				return _fireTime + _overTime + _warningTime;
		}
	
		private void changeState (int state)
		{
				_state = state;
				if (state == STATE_NORMAL) {
						// Entering normal state removes any lasers still alive, so a launcher that
						// starts or resets begins with an empty list.
						destroyObj ();
						return;
				}
				if (state == STATE_FIRE) {

						return;
				}
		}
	
		//立刻销毁
		public override void beginLauncherDie ()
		{ 
				destroyObj ();
				destroyLancher ();
		}

		private void destroyObj ()
		{
				for (int i=0; i<_laserFreeBullets.Count; i++) {
						GameObject ob = _laserFreeBullets [i];
						Destroy (ob);//销毁
				}
				_laserFreeBullets.Clear ();
		}
	
		protected override void updateAutoFire ()
		{
				if (isDie ()) {
						destroyLancher ();
						return;
				}
				//播放冲锋枪声音
				playFireAudio ();

				// Lasers from the previous cycle are destroyed first, so only this cycle's lasers
				// follow the launcher.
				destroyObj ();
				changeState (STATE_FIRE);
				// In lock mode one laser is aimed at each player that exists, so two players give
				// two lasers. The angle from PointToAngle is negated before it is passed as the
				// flight angle.
				if (isLockHero) {
						GameObject player1 = BJGameTools.getInstance ().getPlayerOne ();
						GameObject player2 = BJGameTools.getInstance ().getPlayerTwo ();
						if (player1) {
								float playOneAngle = BJGameTools.getInstance ().PointToAngle (_thisTransform.position, player1.transform.position);
								fire (-playOneAngle);
						}
						if (player2) {
								float playTwoAngle = BJGameTools.getInstance ().PointToAngle (_thisTransform.position, player2.transform.position);
								fire (-playTwoAngle);
						}
				} else {
						fire (_fireAngle);
				}
		
				_autoStartDelayCount = _autoStartDelayTime;//激活自動發射延遲時間
		}

		protected override void updateBase ()
		{
				if (_state == STATE_FIRE) {
						for (int i=0; i<_laserFreeBullets.Count; i++) {
								GameObject ob = _laserFreeBullets [i];
								if (!ob) {
										continue;
								}
								// Lasers are pinned to the launcher every update, so they move
								// with it. Entries that are already destroyed fail Unity's
								// implicit bool check and are skipped.
								ob.transform.position = _thisTransform.position;
						}
				}
		}

		//此处角度开火，角度为子弹飞行方向
		private void fire (float angle)
		{
				// While enemy bullets are being cleared, no laser is spawned and the end target is
				// not reset.
				if (GameUpdate.isClearEnemyBulletFire () == true) {
						return;
				}

				if (_laserFreePrefabs == null) {
						return;
				}

				// The laser is instantiated directly rather than taken from a pool. It is freed
				// only through _laserFreeBullets.
				GameObject Prefab = (GameObject)Instantiate (_laserFreePrefabs);//不销毁的对象
				Prefab.transform.parent = BJGameTools.getInstance ().getEnemyBulletParent ().transform;
				Prefab.transform.position = _thisTransform.position;
		
				BulletFreeLaser bullet = Prefab.GetComponent<BulletFreeLaser> ();
				SetBulletAtk (_thisTransform, bullet);
				bullet.setMoveEndTarget (_laserEndTarget);
				bullet.setWarningStartWidth (_warningStartWidth);
				bullet.setLaserStartWidth (_laserStartWidth);
		
		
				bullet.setFireTime (_fireTime);
				bullet.setOverTime (_overTime);
				bullet.setWarningTime (_warningTime);
				bullet.setWarningMaxWidth (_warningMaxWidth);
				bullet.setWarningWidthSpeed (_warningWidthSpeed);
				bullet.setLaserMaxWidth (_laserMaxWidth);
				bullet.setLaserSmallWidth (_laserSmallWidth);
				bullet.setLaserWidthSpeed (_laserWidthSpeed);
				bullet.setLaserSmallColor (_laserSmallColor);
				bullet.setLaserBigColor (_laserBigColor);
		
				bullet.setFadeSpeed (_fadeSpeed);
				bullet.setAngle (angle);

				// All setters run before tracking starts, so the laser begins with its full
				// configuration.
				bullet.beginTrachUpdate ();
		
				_laserFreeBullets.Add (Prefab);
				// This runs after every spawn, so in lock mode with two players the path is picked
				// twice in one cycle.
				resetTargetPostion ();
		}


		private void resetTargetPostion ()
		{
				if (_laserEndTarget == null) {
						return;
				}
				// A missing target, an empty path list or a count mismatch leaves the end target
				// where it is.
				if (_laserEndMovePath.Count == 0 || _laserEndMovePath.Count != _laserEndMoveTime.Count) {
						return;
				}
				//先停止自身所有动画
				iTween.Stop (_laserEndTarget);
				//重新设置移动起点 随便选取一个轨迹，作为初始位
				randomPathId = UnityEngine.Random.Range (0, _laserEndMovePath.Count);
				Vector3[] paths = _laserEndMovePath [randomPathId].getPaths ();
				// Because the tween below sets movetopath to false, the end target starts moving
				// from this first path point.
				_laserEndTarget.transform.position = paths [0];

				// The delay equals the warning time, so the end target begins moving when the
				// warning phase ends.
				Invoke ("laserMoveTarget", _warningTime);

		}
	
		public void laserMoveTarget ()
		{
		
				// The same guards run again, because the fields can change during the Invoke
				// delay.
				if (_laserEndTarget == null) {
						return;
				}
				if (_laserEndMovePath.Count == 0 || _laserEndMovePath.Count != _laserEndMoveTime.Count) {
						return;
				}
		

				Vector3[] paths = _laserEndMovePath [randomPathId].getPaths ();
				float moveTime = _laserEndMoveTime [randomPathId];
		
				optionsHash.Clear ();
				optionsHash.Add ("path", paths);
				optionsHash.Add ("movetopath", false);//是否移动到其实位置
				optionsHash.Add ("orienttopath", false);//是否让物体正面一直朝向飞行路径
				optionsHash.Add ("time", moveTime);
				optionsHash.Add ("easetype", iTween.EaseType.linear);
				// The loop repeats the path until the next iTween.Stop in resetTargetPostion.
				optionsHash.Add ("loopType", iTween.LoopType.loop);
				optionsHash.Add ("onstart", "iTweenStart");
				iTween.MoveTo (_laserEndTarget, optionsHash);
		}

		public virtual void iTweenStart ()
		{
				// Passes the end target's parent position to each iTween component on this object
				// through setParentOff.
				iTween[] components = GetComponents<iTween> ();
				foreach (iTween component in components) {
						//此方法进入动画循环模式
						component.setParentOff (_laserEndTarget.transform.parent.position);
				}
		}
}
