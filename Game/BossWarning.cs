/*
 * Fires the boss warning once, when this object's y first drops to half the scene height above
 * MAP_INITIAL_Y. It starts boss music unless the game mode is boss, plays the warning through
 * AutoPlayManage and shows _warningObj if set. In the editor, a blue wire sphere of radius 20
 * marks its position.
 */
using UnityEngine;

public class BossWarning : MonoBehaviour 
{
	private bool _isActivate;
	private Transform _thisTransform;
	public GameObject _warningObj;
	
	private void Start()
	{
		_isActivate = false;
		_thisTransform = transform;
	}
	
	
	private void Update()
	{
		if(_isActivate) return;
		
		if(_thisTransform.position.y <= StateManger.SCENE_HEIGHT/2 + StateManger.MAP_INITIAL_Y)
		{
			StateManger sm = StateManger.getInstance();
			eGameMode gameMode = sm.GetGameMode();
			if (gameMode != eGameMode.boss)
			{
				GameBackGroundAudioManager.getInstance.PlayBossMusic();
			}
			
			AutoPlayManage.getInstance().playBossWarning();

			_isActivate = true;
			if(_warningObj)
			{
				_warningObj.SetActive(true);
			}
		}
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, 20);
	}
}
