/*
 * Fires every sector launcher in two bursts with a pause between them, using _state as a
 * three-step machine. After movement ends, FIRE01 updates all launchers for LD_TIME. DELAY_TIME
 * then waits LD_DELAYTIME with no firing. FIRE02 then updates them for LD_TIME again, after which
 * the path ends and disables itself. The shared _delayTimeCount is reset at each hand-off, so with
 * 0.5 + 0.3 + 0.5 the path lasts about 1.3 seconds after movement.
 */
using UnityEngine;

public class Boss2PathBattle2Cross : BossPath
{
	
	
	//狀態
	private const int STATE_FIRE01 = 0;//發射01
	private const int STATE_DELAY_TIME = 1;//v02等待
	private const int STATE_FIRE02 = 2;//發射02
	

	
	//時間
	private const float LD_DELAYTIME = 0.3f;
	private const float LD_TIME = 0.5f;
	/// <summary>
	/// Holds the current step. callPathEne sets it to STATE_FIRE01.
	/// </summary>
	private int _state;
	
	//建構式

	public Boss2PathBattle2Cross()
	{
	}
		
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}
	
	public override void callPathEne()
	{
		BossRadCrab boss = (BossRadCrab)this._bossBase;

		// Every entry in _launchers must be an EnemyLSector.
		for (int i = 0; i < _launchers.Count; i++)
		{

			EnemyLSector lan1 = (EnemyLSector)this._launchers[i];
			lan1.initAutoCountData();
		}

		this._state = STATE_FIRE01;

		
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
			
			if(_state == STATE_FIRE01)
			{

				for (int i = 0; i < _launchers.Count; i++)
				{
					
					EnemyLSector lan1 = (EnemyLSector)this._launchers[i];
					lan1.controllFireUpdate();
				}

				this._delayTimeCount+=Time.deltaTime;
				//V02  延遲
				if(this._delayTimeCount >=LD_TIME )
				{
					// The count is reset to 0 instead of having 0.5 subtracted, so any overshoot
					// is dropped. A count of 0.52 starts the pause at 0, not at 0.02.
					this._delayTimeCount =0;
					this._state = STATE_DELAY_TIME;
				}
				
				return;

			}else if(_state == STATE_DELAY_TIME)
			{
				
				this._delayTimeCount+=Time.deltaTime;
				//V02  延遲
				if (this._delayTimeCount >= LD_DELAYTIME)
				{
					this._delayTimeCount = 0;
					this._state = STATE_FIRE02;
				}
				
			}
			
			// This is not an else branch. In the frame the pause ends, this block runs right away,
			// so the second burst starts in that same frame.
			if(_state == STATE_FIRE02)
			{
				
				for (int i = 0; i < _launchers.Count; i++)
				{
					
					EnemyLSector lan1 = (EnemyLSector)this._launchers[i];
					lan1.controllFireUpdate();
				}
				
				this._delayTimeCount+=Time.deltaTime;
				//V02  延遲
				if (this._delayTimeCount >= LD_TIME)
				{
					this._isPathOver = true;
					this.enabled = false;
				}
				
				return;
				
				
			}
		}
		else
		{
		}
	}
	#endregion
}
