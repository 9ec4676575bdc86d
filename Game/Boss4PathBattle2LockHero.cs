/*
 * Fires every lock-direction launcher each frame once the boss has finished moving. After 1.1
 * seconds the path marks itself over and disables itself. callPathEne resets each launcher's
 * counters and sets _state to the first step. Nothing fires before movement ends.
 */
using UnityEngine;

public class Boss4PathBattle2LockHero : BossPath
{
	//狀態
	private const int STATE_FIRE01 = 0;//發射01
	private const int STATE_DELAY_TIME = 1;//v02等待
	private const int STATE_FIRE02 = 2;//發射02
	

	
	//時間
	private const float LD_DELAYTIME = 0.3f;
	private const float LD_TIME = 1.1f;
	private int _state;
	
	//建構式
	
	public Boss4PathBattle2LockHero()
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
			
			// Every entry in _launchers must be an EnemyLLockDirection or the cast throws.
			EnemyLLockDirection lan1 = (EnemyLLockDirection)this._launchers[i];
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
			
			
			for (int i = 0; i < _launchers.Count; i++)
			{
				
				EnemyLLockDirection lan1 = (EnemyLLockDirection)this._launchers[i];
				lan1.controllFireUpdate();
			}
			
			// Time is counted only after movement, so the 1.1 s runs from the first frame in which
			// _isMoveOver is set.
			this._delayTimeCount+=Time.deltaTime;
			//V02  延遲
			if(this._delayTimeCount >=LD_TIME )
			{
				this._isPathOver = true;
				this.enabled = false;
			}
			
			return;
			
		}
		else
		{
		}
	}
	#endregion
}
