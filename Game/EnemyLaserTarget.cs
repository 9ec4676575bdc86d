/*
 * Moves the point the laser drones orbit along its entry, battle 1 and battle 2 paths, and cues
 * the drones at each phase change. startTarget begins the entry path, whose end callback
 * inSceneEnd sets IN_BATTLE and tells each drone to fire. Update turns IN_BATTLE into battle 1 one
 * frame later. battle1End then chains through BATTLE_1_OVER into battle 2 before switching the
 * drones to free orbit. The drone list is the same list the drones share, so drones removed on
 * death are gone from it here too.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLaserTarget : MonoBehaviour {

	public const int STATE_PREPARE_NOT_ACTIVATE = -1;
	public const int STATE_PREPARE_START_DELAY_TIME= 99;
	public  const int STATE_PREPARE_IN_SCENE = 0;
	public  const int STATE_PREPAER_IN_BATTLE = 1;
	public const int STATE_PREPAER_BATTLE_1 = 2;
	public const int STATE_PREPAER_BATTLE_1_OVER = 3;
	public const int STATE_PREPAER_BATTLE_2 = 4;
	public const int STATE_PREPAER_BATTLE_2_OVER = 5;
	private Transform _thisTransform;
	public float inSceneTime = 0;
	public Transform inScenePathController;
	
	public float battle1PathTime = 0;
	public Transform battle1PathController;
	
	public float battle2PathTime = 0;
	public Transform battle2PathController;

	public GameObject _centerEffect;

	private List<GameObject> _enemys;
	
	/// <summary>
	/// Starts at -1, which no branch handles, so nothing moves until startTarget is called.
	/// </summary>
	protected int _state = STATE_PREPARE_NOT_ACTIVATE;

	void Start()
	{
		_thisTransform=this.transform;
	}

	public void setCneterEffectUnable()
	{
		if(_centerEffect)
		{
			_centerEffect.SetActive(false);
		}
	}

	/// <summary>
	/// IN_BATTLE moves on to battle 1 one frame after the entry path ends.
	/// </summary>
	void Update()
	{
		if(_state == STATE_PREPAER_IN_BATTLE)
		{
			changeState(STATE_PREPAER_BATTLE_1);
		}
	}

	/// <summary>
	/// The state is stored first, then the phase it opens is started; IN_BATTLE and BATTLE_2_OVER
	/// only record the value.
	/// </summary>
	void changeState(int state)
	{
		_state = state;
		if (state == STATE_PREPARE_IN_SCENE)
		{
			startInScene();
			return;
		}
		if (state == STATE_PREPAER_BATTLE_1)
		{
			startBattle1();
			return;
		}
		// BATTLE_1_OVER goes straight on to battle 2.
		if (state == STATE_PREPAER_BATTLE_1_OVER)
		{
			changeState(STATE_PREPAER_BATTLE_2);
			return;
		}
		
		if (state == STATE_PREPAER_BATTLE_2)
		{
			startBattle2();
			return;
		}
	}

	
	public void startTarget()
	{
		changeState (STATE_PREPARE_IN_SCENE);
	}

	public void setEnemys(List<GameObject> enemys)
	{
		_enemys = enemys;
	}

	/// <summary>
	/// Passes the parent's position to every iTween on this object, so the target needs a parent,
	/// and Start must already have set _thisTransform.
	/// </summary>
	public virtual void iTweenStart()
	{
		iTween[] comps = this.GetComponents<iTween>();
		foreach (iTween tween in comps)
		{
			tween.setParentOff( _thisTransform.parent.position);
		}
	}

	/// <summary>
	/// 开始
	/// </summary>
	public virtual void inSceneEnd()
	{
		iTween.Stop(this.gameObject);
		// IN_BATTLE is set before the drone loop, so battle 1 still starts on the next frame when
		// there is no drone list.
		changeState(STATE_PREPAER_IN_BATTLE);
		if (_enemys == null) {
			return;		
		}
		
		for(int i=0;i<_enemys.Count;i++)
		{
			GameObject obj=_enemys[i];
			// Entries that are null are skipped.
			if(obj==null)
			{
				continue;
			}
			EnemyLaser laser=obj.GetComponent<EnemyLaser>();
			laser.startFireLaser();
		}
	}


	/// <summary>
	/// 入场操作
	/// </summary>

	// 入场


	public virtual void startInScene()
	{

		if(_centerEffect)
		{
			_centerEffect.SetActive(false);
		}

		iTweenPathController pathController = inScenePathController.GetComponent<iTweenPathController>();
		Vector3[] path = pathController.getPaths();
		// The start and end callbacks are given as method names in strings, so they must stay in
		// step with the methods of this class.
		BossBase.StarMoveTo(this.gameObject, path, false, false, inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");
	}


	// 一阶段

	public virtual void startBattle1()
	{

		if(_centerEffect)
		{
			_centerEffect.SetActive(true);
		}
		
		iTweenPathController pathController = battle1PathController.GetComponent<iTweenPathController>();
		Vector3[] path = pathController.getPaths();
		
		BossBase.StarMoveTo(this.gameObject, path, false, false, battle1PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "battle1End");
		
	}
	
	// 二阶段

	public virtual void startBattle2()
	{
		// With no battle 2 path, the phase ends at once through battle2End.
		if(battle2PathController == null)
		{
			battle2End();
			return ;
		}
		
		iTweenPathController pathController = battle2PathController.GetComponent<iTweenPathController>();
		Vector3[] path = pathController.getPaths();
		
		BossBase.StarMoveTo(this.gameObject, path, false, false, battle2PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "battle2End");
	}
	
	/// <summary>
	/// After battle 1, the drones begin to breathe their orbit radius in and out.
	/// </summary>
	public virtual void battle1End()
	{
		iTween.Stop(this.gameObject);
		// BATTLE_1_OVER chains straight into battle 2, so the target is already on its battle 2
		// path when the drones start free orbit.
		changeState(STATE_PREPAER_BATTLE_1_OVER);
		if (_enemys == null) {
			return;
		}

		for(int i=0;i<_enemys.Count;i++)
		{
			GameObject obj=_enemys[i];
			if(obj==null)
			{
				continue;
			}
			EnemyLaser laser=obj.GetComponent<EnemyLaser>();
			laser.startFreeAction();
		}

	}
	
	public virtual void battle2End()
	{
		iTween.Stop(this.gameObject);
		changeState(STATE_PREPAER_BATTLE_2_OVER);
	}
}
