/*
 * Runs a four-launcher attack that fires only after the boss has finished moving. callPathEne
 * starts two boss weapon routines and resets a rotating whip at index 0, two sectors at 1 and 2,
 * and a lock-direction launcher at 3. Each frame after movement, all four fire together until 6.2
 * seconds have built up. Then the path marks itself over and disables itself. Nothing fires before
 * movement ends.
 */
using UnityEngine;

public class Boss2PathBattle2Center : BossPath
{

	
	//延遲時間
	private const float LD_TIME = 6.2f;
	
	

	//建構式

	public Boss2PathBattle2Center()
	{
	}
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}


	public override void callPathEne()
	{
		//開啟 boss裝甲 發射
		BossRadCrab boss = (BossRadCrab)this._bossBase;
		boss.startBattle2Fire01(1);
		boss.startFireWingmanAll();



		// The indices are fixed. A launcher of another type at any of them makes its cast throw.
		EnemyLRotateWhipTest rotate01 = (EnemyLRotateWhipTest)_launchers[0];
		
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
			// At a steady 60 fps (about 0.0167 s per frame) the path ends after roughly 372
			// frames.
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
