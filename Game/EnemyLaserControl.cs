/*
 * Removes a laser plane from the shared group list. The last plane to leave hides the group's
 * parent. If others remain, each survivor locks onto the nearest hero and has its target's centre
 * effect switched off.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLaserControl : EnemyGruopControl {

	public override void destroyPlane()
	{
		_gruops.Remove(this.gameObject);
		if (_gruops.Count == 0)
		{
			_transform.parent.gameObject.SetActive(false);
		}
		else
		{
			_transform.gameObject.SetActive(false);
			for(int i=0;i<_gruops.Count;i++)
			{
				GameObject obj=_gruops[i];
				EnemyLaser laser=obj.GetComponent<EnemyLaser>();
				laser.changeLockHero();

				GameObject main=laser.getTargetMain();
				if(main)
				{
					EnemyLaserTarget target=main.GetComponent<EnemyLaserTarget>();
					target.setCneterEffectUnable();
				}
			}
	
		}


	}
}
