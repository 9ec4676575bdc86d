/*
 * Runs a two-launcher attack. While the boss moves, the sector at index 2 fires each frame. After
 * movement, the super-sector launchers at indices 0 and 1 each fire until they report their
 * current fire over. The path marks itself over and disables itself only when both are over, so
 * how long it lasts depends on the launchers and not on LD_TIME.
 */
using UnityEngine;

public class Boss2PathBattle1SuperSector : BossPath
{
	
	//延遲時間
	private const float LD_TIME = 2f;
	
	

	//建構式

	public Boss2PathBattle1SuperSector()
	{
	}
	
		
	#region 外部調用

	public override void initBase()
	{
		this._delayTime = LD_TIME;
	}
	
	public override void callPathEne()
	{
		// Indices 0 and 1 must hold EnemyLSuperSector objects or the casts throw. They are started
		// with opposite flags before their counters are reset.
		EnemyLSuperSector lan1 = (EnemyLSuperSector)this._launchers[0];
		EnemyLSuperSector lan2 = (EnemyLSuperSector)this._launchers[1];
		
		lan1.startFireState(false);
		lan2.startFireState(true);
		
		lan1.initAutoCountData();
		lan2.initAutoCountData();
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

			EnemyLSuperSector lan1 = (EnemyLSuperSector)this._launchers[0];
			EnemyLSuperSector lan2 = (EnemyLSuperSector)this._launchers[1];

			if(lan1.isCurrentFireOver()!=true)
			{
				lan1.controllFireUpdate();
			}
			if(lan2.isCurrentFireOver()!=true)
			{
				lan2.controllFireUpdate();
			}

			this._delayTimeCount+=Time.deltaTime;


			// This check comes after the updates, so a launcher that finishes in this frame can
			// end the path in the same frame.
			if(lan1.isCurrentFireOver()==true && lan2.isCurrentFireOver()==true)
			{
				this._isPathOver = true;
				this.enabled = false;
			}
		}
		else
		{
			
			EnemyLSector sec = (EnemyLSector)_launchers[2];
			sec.controllFireUpdate();
		}
	}
	#endregion
}
