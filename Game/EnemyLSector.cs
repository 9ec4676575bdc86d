/*
 * Fires a fixed fan of bullets, one per entry in initialAngles, on each auto-fire tick, taking
 * each bullet from the pool by prefab name. A volley counter cycles through _lastPrefabsNum
 * values, and the last volley of each cycle uses the _lastRowPrefabs bullet instead. startBase
 * must run first so that the special prefab's name is known to the pool lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLSector : EnemyLauncherFree
{
		public List<float> initialAngles;
		private float currentFireAngles;
		///////////////////////////////
		//最後幾排發射特殊間隔預設子彈//
		//////////////////////////////
		public GameObject _lastRowPrefabs;
		//最後幾排發射替換子彈數量
		public int _lastPrefabsNum;
		//最後幾排發射子彈當前數量
		private int _lastPrefabsCount;
		private string _lastRowPrefabsName;

		public EnemyLSector ()
		{
		}
		protected override void startBase ()
		{
				if (_lastRowPrefabs) {
						// The pool is looked up by name, so the special prefab's name is stored
						// once here for fire.
						_lastRowPrefabsName = _lastRowPrefabs.name;
				}
		}

		protected override void updateAutoFire ()
		{
				if (initialAngles == null) {
						return;
				}
				if (isDie ()) {
						destroyLancher ();
						return;
				}

				//播放冲锋枪声音
				playFireAudio ();

				//替換子彈發射
				if (_lastPrefabsCount >= _lastPrefabsNum) {
						// The counter cycles from 0 to _lastPrefabsNum - 1 across volleys, so with
						// 3 the third, sixth and ninth volleys use the special bullet; with 0 it
						// resets every tick and never matches.
						_lastPrefabsCount = 0;
				}
				updateRotate ();
				_lastPrefabsCount++;
		}
		
		/// <summary>
		/// The caller chooses the pool name, and the angle comes from currentFireAngles, which
		/// updateRotate sets before each call.
		/// </summary>
		public void fire (string prefabsName)
		{
				if (GameUpdate.isClearEnemyBulletFire () == true) {
						return;
				}

				EnemyBulletStack bullet = EnemyFireManger.getInstance ().getBulletFormPool (prefabsName, _bulletType, _thisTransform);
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

				// When an auto launcher is assigned, each bullet gets its own new launcher object.
				if (_autoLauncherObj) {
						GameObject Prefab = (GameObject)Instantiate (_autoLauncherObj);//不销毁的对象
						Prefab.transform.parent = BJGameTools.getInstance ().getLauncherDestroyParent ().transform;
						Prefab.transform.position = _thisTransform.position;
						Prefab.SetActive (true);
			
						EnemyLauncherBase autoLauncherBase = Prefab.GetComponent<EnemyLauncherBase> ();
						bulletBase.setAutoLauncherBase (autoLauncherBase, _autoBulletLFireCount); 
						bulletBase.setLancherFireDestroyThis (_isLancherFireDestroythis);
				}
				
				bulletBase.setAngle (currentFireAngles);
				bulletBase.setSpeed (_bulletSpeed);
				bulletBase.beginTrachUpdate ();
		}
		private void updateRotate ()
		{
				// Sector angles are fixed offsets from 0 and never advance, so every volley
				// repeats the same fan.
				float initialAngle = 0;
				for (int i = 0; i < initialAngles.Count; i++) {
						float angle = initialAngles [i];

						// Only one 360 is subtracted, so 800 becomes 440.
						if (angle > 360) {
								angle -= 360;
						}
						currentFireAngles = initialAngle + angle;
						// The special prefab is used only when one is assigned; otherwise every
						// row uses the normal bullet.
						if (_lastRowPrefabs && _lastPrefabsCount == (_lastPrefabsNum - 1)) {
								fire (_lastRowPrefabsName);
						} else {
								fire (_bulletPrefabsName);
						}
				}
		}
		
		

}
