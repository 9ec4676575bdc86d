/*
 * Runs a four-launcher attack that fires only after the boss has finished moving. callPathEne
 * prepares a rotating whip at index 0, two sectors at 1 and 2, and a lock-direction launcher at 3.
 * Each frame after movement all four fire together until 6.2 seconds have built up, and then the
 * path marks itself over and disables itself. Nothing fires while the boss is still moving.
 */
using UnityEngine;

public class Boss3PathBattle2Center : BossPath
{

	
	//延遲時間
	private const float LD_TIME = 6.2f;
		
	

	//建構式

	public Boss3PathBattle2Center()
	{
	}
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}


	public override void callPathEne()
	{
		BossRadRotate boss = (BossRadRotate)this._bossBase;

		EnemyLRotateWhipTest rotate01 = (EnemyLRotateWhipTest)_launchers[0];
		
		// startState is called on the whip before its counters are reset.
		rotate01.startState();
		rotate01.initAutoCountData();
		
		EnemyLSector sec = (EnemyLSector)_launchers[1];
		sec.initAutoCountData();
		
		EnemyLSector sec02 = (EnemyLSector)_launchers[2];
		sec02.initAutoCountData();
		
		EnemyLLockDirection lockDir = (EnemyLLockDirection)_launchers[3];
		lockDir.initAutoCountData();
		
		
	}

	#endregion
	
	#region 物件狀態更新

	protected override void updateBase()
	{
		updateLanauncher();
	}
	

	//控制發射主體的動作
	protected override void updateLanauncher()
	{
		
		if(this._isMoveOver)
		{

			EnemyLRotateWhipTest rotate01 = (EnemyLRotateWhipTest)_launchers[0];
			rotate01.controllFireUpdate();
			
			EnemyLSector sec = (EnemyLSector)_launchers[1];
			sec.controllFireUpdate();
			
			EnemyLSector sec02 = (EnemyLSector)_launchers[2];
			sec02.controllFireUpdate();
			
			EnemyLLockDirection lockDir = (EnemyLLockDirection)_launchers[3];
			lockDir.controllFireUpdate();
			this._delayTimeCount+=Time.deltaTime;
			// At 50 fps each frame adds 0.02 s, so the end comes on about the 310th frame after
			// movement.
			if(this._delayTimeCount>=LD_TIME)
			{
				this._isPathOver = true;
				this.enabled = false;
			}
			
			
		}
		else
		{
		}
	}
	#endregion
}
