/*
 * Keeps a boss inactive until this object's y falls to half of StateManger.SCENE_HEIGHT above
 * MAP_INITIAL_Y. At that point it shows the boss's health bar, activates and starts the boss, and
 * can stop the map camera. This happens at most once.
 */
using UnityEngine;

public class BossActivate : MonoBehaviour {

	public static int STATE_STATIC = 0;
	public static int STATE_ACTIVATE = 1;
	public static int STATE_UNACTIVATE = 2;
	private int state;
	
	public GameObject bossObj;
	public GameObject parentGameObje;
	private Transform _thisTransform;
	private BossBase _moveObj;
	public bool _isShowBoss;
	public bool _isMapStop;
	private EnemyControlBase _ecBase;
	
	// Use this for initialization
	void Start () {
		state = STATE_STATIC;
		
		bossObj.SetActive(_isShowBoss);
		if(_isShowBoss)
		{
			// A boss shown from the start begins with its box collider off.
			BoxCollider2D _boxCollider2D = bossObj.collider2D.GetComponent<BoxCollider2D>();
			_boxCollider2D.enabled = false;
		}
		_thisTransform = transform;
		
		_moveObj = bossObj.GetComponent<BossBase>();
		_ecBase = bossObj.GetComponent<EnemyControlBase>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(state != STATE_STATIC)return;
		if(bossObj == null)return;
		if(_thisTransform.position.y <= ( (StateManger.SCENE_HEIGHT/2) + StateManger.MAP_INITIAL_Y ) )
		{
			// The state changes before the camera-effect check, so a boss reached during that
			// state is not started later by this component.
			state = STATE_ACTIVATE;
			
			if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect) return;
				
			if(_isMapStop)
			{
				GameCameraManager.Instance.move_speed = 0;
			}
			
			if(_moveObj != null)
			{	
				SetBossHpBarData(bossObj);
				bossObj.SetActive(true);
				_moveObj.StartBoss();
				// Reparents this object's parent under the control game's transform.
				_thisTransform.parent.parent = BJGameTools.getInstance().getControlGame().transform;
			}
		}
	}
	void SetBossHpBarData(GameObject bossObj){
		// Only enemies of type boss get the health bar. It is sized from the cached
		// EnemyControlBase's max HP and HP count, not from the argument.
		if(_ecBase.enemyType == eEnemyType.boss){
			combatUIPage.getInstacne.SetBossHpBarDisplay(true);
			combatUIPage.getInstacne.startUIAnimation(PlayerAnimation.BossHPProgressBar);
			BossHpManager.getInstance.InitBossHpBar(_ecBase.GetMaxHp(),_ecBase.GetCountHpNum());
		}
	}
	
	void OnBecameInvisible() 
	{
	}
}
