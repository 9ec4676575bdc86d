/*
 * A launcher subclass whose startBase and updateBase hooks do nothing and whose fire only logs an
 * error.
 */
using UnityEngine;
using BJFramework;
public class EnemyLauncherFree :EnemyLauncherBase
{
	protected override void startBase() {
		
	}
	
	protected override void updateBase() {

	}
	
	/// <summary>
	/// Fire
	/// </summary>
	public override void fire() {
		Debug.LogError("Use EnemyLauncherFree.fire ?");
	}
	

}
