/*
 * While the boss moves, the sector launcher at index 1 fires each frame. Once movement is over,
 * the circle launcher at index 0 fires each frame until 2 seconds have built up. Then the path
 * marks itself over and disables itself. callPathEne resets and starts the circle launcher.
 */
using UnityEngine;

public class Boss3PathBattle1Center : BossPath
{
	
	//延遲時間
	private const float LD_TIME = 2f;
	
	

	//建構式

	public Boss3PathBattle1Center()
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

		// The counters are reset before startState is called on the same launcher.
		EnemyLCircleDisperse cir = (EnemyLCircleDisperse)_launchers[0];
		cir.initAutoCountData();
		cir.startState();
	}

	#endregion
	
	#region 物件狀態更新
		

	protected override void updateBase()
	{
		
		if(this._isMoveOver ==true)
		{
			
			
		}
		
		updateLanauncher();
		
	}
	

	//控制發射主體的動作
	protected override void updateLanauncher()
	{
		
		if(this._isMoveOver)
		{
			
			EnemyLCircleDisperse cir  = (EnemyLCircleDisperse)_launchers[0];
			cir.controllFireUpdate();
			
			this._delayTimeCount+=Time.deltaTime;
			// At 30 fps each frame adds about 0.033 s, so the path ends near frame 60 after
			// movement.
			if(this._delayTimeCount>=LD_TIME)
			{
				this._isPathOver = true;
				this.enabled = false;
				
			
			}
		}
		else
		{
			
			EnemyLSector sec = (EnemyLSector)_launchers[1];
			sec.controllFireUpdate();
		}
	}
	
	#endregion
}
