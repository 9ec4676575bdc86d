/*
 * Fires every delay-rotate launcher each frame after the boss finishes moving, for 4.2 seconds,
 * then marks the path over and disables itself. callPathEne resets each launcher's counters.
 * Nothing fires during movement.
 */
using UnityEngine;

public class Boss4PathBattle2Rotate : BossPath
{
	
	
	
	//延遲時間
	private const float LD_TIME = 4.2f;
	
	

	//建構式

	public Boss4PathBattle2Rotate()
	{
	}
		
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}
	

	public override void callPathEne()
	{
		BossGoldCrab boss = (BossGoldCrab)this._bossBase;
		for (int i = 0; i < _launchers.Count; i++)
		{
			
			// Every entry in _launchers must be an EnemyLDelayRotate.
			EnemyLDelayRotate lan1 = (EnemyLDelayRotate)this._launchers[i];
			lan1.initAutoCountData();
		}
		
		
		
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
			
			for (int i = 0; i < _launchers.Count; i++)
			{
				
				EnemyLDelayRotate lan1 = (EnemyLDelayRotate)this._launchers[i];
				lan1.controllFireUpdate();
			}
			this._delayTimeCount+=Time.deltaTime;
			
			// At 30 fps this is reached after about 126 frames of firing.
			if(this._delayTimeCount >=LD_TIME)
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
