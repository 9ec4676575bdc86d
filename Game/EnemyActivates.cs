/*
 * Keeps a boss object hidden until this marker scrolls down to the activation line. It then shows
 * the boss, starts it through BossBase.StartBoss and moves the grandparent under the game control
 * node. Activation is checked once: state leaves STATE_STATIC on the first crossing.
 */
using UnityEngine;

/// <summary>
/// 主要控制目标敌机是否启动接口及行为逻辑接口
///适用于目标机屏幕之外的启动
/// </summary>
public class EnemyActivates : MonoBehaviour {

	//状态统计
	public static int STATE_ACTIVATE = 1;
	public static int STATE_UNACTIVATE = 2;
	public static int STATE_STATIC = 0;
	private int state;

	//目标敌机对象
	public GameObject _enemy;

	//自身坐标对象
	Transform _thisTransform;

	void Start () {
		state = STATE_STATIC;

		_thisTransform = transform;
		if(_enemy == null)
			return ;

		_enemy.SetActive(false);
	}
	
	void Update () {
		if(state != STATE_STATIC)
			return ;
		if(_enemy == null)
			return ;
		// The activation line is half the scene height above MAP_INITIAL_Y.
		if(_thisTransform.position.y <= StateManger.SCENE_HEIGHT/2 + StateManger.MAP_INITIAL_Y){
			// State changes before the camera-effect check, so a crossing during cameraEffect is
			// not retried and the boss stays hidden.
			state = STATE_ACTIVATE;
			if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect){
				return ;
			}
			BossBase bb = _enemy.GetComponent<BossBase>();
			if(bb != null){
				//显示目标敌机并开始敌机提供的动画
				_enemy.SetActive(true);
				bb.StartBoss();

				_thisTransform.parent.parent = BJGameTools.getInstance().getControlGame().transform;
			}
		}
	}

	void OnBecameInvisible () {
	}
}
