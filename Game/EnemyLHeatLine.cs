/*
 * Each auto-fire cycle, plays the fire sound and launches one pooled bullet at angle 0 with
 * _bulletSpeed, parented under the enemy bullet container. A launcher that isDie reports as dead
 * is destroyed instead of firing.
 */
using UnityEngine;

public class EnemyLHeatLine : EnemyLauncherFree
{
		public int oncebuttleNum = 0;
		public EnemyLHeatLine ()
		{
		}

		protected override void startBase ()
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

				//开火
				fire ();
				
				updateRotate ();
		}

		public override void fire ()
		{
				if (GameUpdate.isClearEnemyBulletFire () == true) {
						return;
				}

				// When the pool returns null, the shot is dropped without an error.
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

				// The angle is fixed at 0 and ignores the launcher's own rotation.
				bulletBase.setAngle (0);
				bulletBase.setSpeed (_bulletSpeed);
				bulletBase.beginTrachUpdate ();
		}

		//更新炮台旋转角度
		private void updateRotate ()
		{
		}
}
