/*
 * Turns each rotating base angle into a group of up to _groupNum bullets spaced _groupSpeed
 * degrees apart. The group grows by one bullet per cycle after autoDelayStart sets _fireCount back
 * to zero. Each bullet flies at the negated angle and uses the launcher's speed, maximum speed and
 * acceleration.
 */
using UnityEngine;

public class EnemyLSuperRotate : EnemyLRotate
{
		public int _groupNum = 2;
		public int _groupSpeed = 8;

		/// <summary>
		/// Cycles since the last autoDelayStart, capped at _groupNum; it sets how many slots in
		/// each group fire.
		/// </summary>
		private int _fireCount;

		public EnemyLSuperRotate ()
		{
		}

		protected override void updateAutoFire ()
		{
				if (isDie ()) {
						destroyLancher ();
						return;
				}
				// The base method repeats the death check, checks initialAngles for null and then
				// calls the overridden updateRotate.
				base.updateAutoFire ();
		}
		//发射延时执行动作
		protected override void autoDelayStart ()
		{
				_fireCount = 0;//重新设置成零
		}
		protected override void updateRotate ()
		{
				for (int i = 0; i < initialAngles.Count; i++) {
						float angle = initialAngles [i];
						angle += rotateSpeed;
						//初始位置
						if (angle > 360) {
								angle -= 360;
						}
						initialAngles [i] = angle;
						currentFireAngles = angle;
			
			
						for (int g = 0; g<_groupNum; g++) {
								// Fires only the last _fireCount + 1 slots. For example, with
								// _groupNum 3, a count of 0 fires slot 2, a count of 1 fires slots
								// 1 and 2, and a count of 2 or more fires all three.
								if (g >= (_groupNum - 1 - _fireCount)) {
										fire (-currentFireAngles, _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer); 
								}
								// The offset advances even for skipped slots, so slot g always
								// sits at base + g × _groupSpeed.
								currentFireAngles += _groupSpeed;
						}
				}

				_fireCount ++;
				// The cap keeps the count bounded; any value of at least _groupNum − 1 already
				// fires the full group.
				if (_fireCount > _groupNum) {
						_fireCount = _groupNum;
				}
		}
	
		//此处角度开火，角度为子弹飞行方向
		private void fire (float angle, float bulletSpeed, float bulletSpeedMax, float accelerometer)
		{
				if (GameUpdate.isClearEnemyBulletFire () == true) {
						return;
				}

				EnemyBulletStack bullet = EnemyFireManger.getInstance ().getBulletFormPool (_bulletPrefabsName, _bulletType, _thisTransform);
				if (bullet == null) {
						return;
				}
				bullet.transform.parent = BJGameTools.getInstance ().getEnemyBulletParent ().transform;
				
				EnemyBulletBase bulletBase = bullet.getBulletBase ();
				if (bulletBase == null) {
						Debug.LogError ("This Bullet not EnemyBulletBase");
						return;
				}
				SetBulletAtk (_thisTransform, bulletBase);
		
				bulletBase.setAngle (angle);
				bulletBase.setSpeed (bulletSpeed);
				bulletBase.setSpeedMax (bulletSpeedMax);
				bulletBase.setAccelerometer (accelerometer);
				bulletBase.beginTrachUpdate ();
		}
}
