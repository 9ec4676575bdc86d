/*
 * Drives a plain enemy through its phases along iTween paths: entry, battle 1, optional battle 2
 * and optional battle 3, then removal. Each phase reads a path from its path controller and moves
 * along it with StarMoveTo, passing the name of the phase's end method (inSceneEnd, battle1End,
 * battle2End, battle3End). A missing path for battle 2 or 3 skips straight to the end handling.
 * Every animation name getter returns Standby.
 */
using UnityEngine;

/**
 * 敌人行为基类
 */
public class EnemyBase : BossBase{

	public const string ENEMY_ACTION_NAME_STANDBY = "Standby";

	//初始化过程，此时开启出生画面动画
	public override void StartBase(){
		base.StartBase();
	}
	
	//--------进入场景--------->
	//开始入场动作
	public override void startInScene(){
		//设置自身对象开始动画
		startInSceneAction();
		
		//设置对象是的路径对象
		iTweenPathController itp = inScenePathController.GetComponent<iTweenPathController>();
		Vector3[] _path = itp.getPaths();
		
		//移动对象除了是自身对象外，还可以是非激活状态的对象
		BossBase.StarMoveTo( this.gameObject,_path,false, _isOrienttopath,inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none,"iTweenStart","inSceneEnd");
		
	}
	
	//-----------战斗1----------->
	public override void startBattle1(){
		startLauncher1();
		//设置自身对象开始动画
		startBattle1Action();
		
		//设置对象是的路径对象
		iTweenPathController itp = battle1PathController.GetComponent<iTweenPathController>();
		Vector3[] _path = itp.getPaths();
		BossBase.StarMoveTo( this.gameObject,_path,false, _isOrienttopath,battle1PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none,"iTweenStart","battle1End");
	}

	//<-----------战斗2------------
	
	public override void battle2End(){
		//开始下个战斗
		if(battle3PathController == null){
			battle3End();
			return ;
		}

		iTween.Stop(this.gameObject);
		// With a battle 3 path the tween is stopped and the state machine receives
		// STATE_PREPAER_BATTLE_2_OVER.
		changeState(STATE_PREPAER_BATTLE_2_OVER);
	}

	public override void startBattle2(){
		if(battle2PathController == null){
			// With no battle 2 path it goes on to battle2End, which may itself end the enemy.
			battle2End();
			return ;
		}

		startBattle2Action();

		iTweenPathController itp = battle2PathController.GetComponent<iTweenPathController>();
		Vector3[] _path = itp.getPaths();
		BossBase.StarMoveTo( this.gameObject,_path,false, _isOrienttopath,battle2PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none,"iTweenStart","battle2End");
	}

	public override void startBattle3(){
		if(battle3PathController == null){
			battle3End();
			return ;
		}
		//移除LancherBullet1
		destroyLancher1();
		//移除激光对象
		destroyLancher2();

		iTweenPathController itp = battle3PathController.GetComponent<iTweenPathController>();

		if(itp == null){
			return ;
		}

		Vector3[] _path = itp.getPaths();
		BossBase.StarMoveTo( this.gameObject,_path,false, _isOrienttopath,battle3PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none,"iTweenStart","battle3End");
	}

	public override void battle3End(){
		// Stops any running move before removing the plane.
		iTween.Stop(this.gameObject);
		destroyPlane();
	}

	public override string getActionVariable(){
		return ENEMY_ACTION_NAME_STANDBY;
	}

	public override string getActionStandby01(){
		return ENEMY_ACTION_NAME_STANDBY;
	}
	
	public override string getActionStandby02(){
		return ENEMY_ACTION_NAME_STANDBY;
	}
	
	public override string getActionStandby03(){
		return ENEMY_ACTION_NAME_STANDBY;
	}
	
}
