/*
 * Keeps a list of firing angles that rotate over time. On each auto-fire cycle it plays the fire
 * sound, advances every angle in initialAngles by rotateSpeed with a wrap past 360, and fires one
 * pooled bullet per angle. currentFireAngles carries each angle from updateRotate into fire, so it
 * must be set before fire is called. Subclasses can override updateRotate.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLRotate : EnemyLauncherFree
{

	
		public float rotateSpeed;

		public List<float> initialAngles;
		//當前開火角度
		protected float currentFireAngles;

		public EnemyLRotate ()
		{
		}

		protected override void updateAutoFire ()
		{
				// This check comes before the death check, so a null list also skips
				// destroyLancher.
				if (initialAngles == null) {
						return;
				}
				if (isDie ()) {
						destroyLancher ();
						return;
				}

				//播放冲锋枪声音
				playFireAudio ();

				updateRotate ();
		}
		
		public override void fire ()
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

				bulletBase.setAngle (currentFireAngles);
				bulletBase.setSpeed (_bulletSpeed);
				bulletBase.beginTrachUpdate ();
		}
		protected virtual void updateRotate ()
		{
				for (int i = 0; i < initialAngles.Count; i++) {
						float angle = initialAngles [i];
						angle += rotateSpeed;
						// Only one wrap is applied, and only above 360; for example, 350 + 20 =
						// 370 becomes 10.
						if (angle > 360) {
								angle -= 360;
						}
						// The new angle is written back, so the rotation carries over to the next
						// cycle.
						initialAngles [i] = angle;
						currentFireAngles = angle;
						fire ();
				}
		}
}
