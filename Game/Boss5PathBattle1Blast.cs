/*
 * Plays a blast attack in two steps held in _state. While the boss moves, the last launcher, a
 * sector, fires each frame. After movement, launchers 0 and 1 each get one update. After a 0.3
 * second wait, launcher 2 gets one update as the path ends and disables itself.
 */
using UnityEngine;

public class Boss5PathBattle1Blast : BossPath
{
	
	//延遲時間
	private const float LD_TIME = 0.3f;

	
	
	//狀態
	private readonly int STATE_FIRE1 = 0;
	private int _state;
	private readonly int STATE_FIRE2 = 1;
	
	//建構式

	public Boss5PathBattle1Blast()
	{
	}
	
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}
	
	
	public override void callPathEne()
	{
		// The loop stops before the last index, so the sector is not reset. With four launchers,
		// indices 0 to 2 are reset and index 3 is the sector.
		for(int i = 0 ; i <this._launchers.Count-1 ; i++)
		{
			
			EnemyLBlastBase lan = (EnemyLBlastBase)this._launchers[i];
			lan.initAutoCountData();
		}
		
		this._state = STATE_FIRE1;
	}
	

	#endregion	

	#region 物件狀態更新
	

	protected override void updateBase()
	{
		
		if(this._isMoveOver ==true)
		{
			
			updateLanauncher();
			
		}
		else
		{
			
			//前進時 發射單束主砲
			EnemyLSector sec = (EnemyLSector)_launchers[_launchers.Count-1];
			sec.controllFireUpdate();
		}
		
	}
	

	//控制發射主體的動作
	protected override void updateLanauncher()
	{
		
		if(_state == STATE_FIRE1)
		{
			EnemyLBlastBase lan = (EnemyLBlastBase)this._launchers[0];
			lan.controllFireUpdate();
			EnemyLBlastBase lan02 = (EnemyLBlastBase)this._launchers[1];
			lan02.controllFireUpdate();
			
			
			// STATE_FIRE1 lasts one frame, so each blast launcher is updated exactly once.
			this._state = STATE_FIRE2;
			
			return;
		}else if(_state == STATE_FIRE2)
		{
			
			this._delayTimeCount+=Time.deltaTime;
			if(this._delayTimeCount >=LD_TIME )
			{
				this._isPathOver = true;
				this.enabled = false;
				
				// This runs after enabled is set to false in the same call, so launcher 2 still
				// gets this last update.
				EnemyLBlastBase lan = (EnemyLBlastBase)this._launchers[2];
				lan.controllFireUpdate();
			}
			
			return;
		}
		
	}
	
	#endregion
}
