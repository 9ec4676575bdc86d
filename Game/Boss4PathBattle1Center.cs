/*
 * While the boss moves, the sector launcher at index 1 fires each frame. Once movement is over,
 * the circle launcher at index 0 fires each frame until 2 seconds have built up, and then the path
 * marks itself over and disables itself. callPathEne starts one boss weapon routine, then resets
 * and starts the circle launcher.
 */
using UnityEngine;

public class Boss4PathBattle1Center : BossPath
{
	
	//延遲時間
	private const float LD_TIME = 2f;
	
	

	//建構式

	public Boss4PathBattle1Center()
	{
	}
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}
	

	public override void callPathEne()
	{
		// The cast throws if the boss is not a BossGoldCrab.
		BossGoldCrab boss = (BossGoldCrab)this._bossBase;
		boss.startBattle1Fire01();
		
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
			// With 0.5 s frames the path ends on the fourth frame after movement.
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
