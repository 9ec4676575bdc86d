/*
 * Activates a laser enemy group once its transform scrolls to the activation line at half the
 * scene height plus the map's initial y. It reparents its grandparent under the game control
 * object, shows each laser plane, shares the list with them and gives them the target. It then
 * hands the list to the target's EnemyLaserTarget, starts it and hides itself. Reaching the line
 * during the camera effect state marks it activated without starting anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLaserActivates : MonoBehaviour {


	public static int STATE_STATIC=0;
	public static int STATE_IN_ACTIVATE = 1;
	public static int STATE_ACTIVATE=2;
	public static int STATE_UNACTIVATE = 3;

	private Transform _thisTransform;
	/// <summary>
	/// Stays -1 before Start, which is not STATE_STATIC, so Update waits for Start.
	/// </summary>
	private int _state=-1;

	public Transform _targetMain;
	public List<GameObject> _enemys;										

	void Start()
	{
		_state = STATE_STATIC;
		_thisTransform = this.transform;	

		if (_enemys == null)
		{
			return;
		}
		
		for (int i = 0; i < _enemys.Count; i++)
		{
			GameObject obj = _enemys[i];
			obj.SetActive(false);
		}
	}
	
	// Update is called once per frame

	void Update()
	{

		
		if(_state != STATE_STATIC)
		{
			return;
		}

		if (_thisTransform.position.y <= StateManger.SCENE_HEIGHT / 2.0f + StateManger.MAP_INITIAL_Y)
		{
			_state = STATE_ACTIVATE;

			if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect)
			{
				return;
			}

			this.transform.parent.parent = BJGameTools.getInstance().getControlGame().transform;

			for (int i = 0; i < _enemys.Count; i++)
			{
				GameObject obj = _enemys[i];
				obj.SetActive(true);
				EnemyLaserControl gControl=obj.GetComponent<EnemyLaserControl>();
				gControl.setGruops(_enemys);
				
				EnemyLaser laser=obj.GetComponent<EnemyLaser>();
				laser.setTargetMain(_targetMain);
			}


			EnemyLaserTarget lTarget=_targetMain.GetComponent<EnemyLaserTarget>();
			lTarget.setEnemys(this._enemys);
			lTarget.startTarget();

			// Hiding the activator stops its Update from running again.
			this.gameObject.SetActive(false);
		
		}
	}
}
