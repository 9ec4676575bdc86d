/*
 * Picks and instantiates the level prefab for the current game from Resources, then reports the
 * level start to statistics. Awake registers the static instance and, outside edit mode, loads
 * either the boss-mode prefab or a numbered level prefab with a difficulty suffix. In edit mode,
 * Start instead finds an existing scene object named "level1". Start then passes the game level
 * data string to the statistics manager. The coroutine loadLevelData builds the numbered-level
 * path the same way and also asks the game logic to update the next level.
 */
using UnityEngine;
using System.Collections;

public class CreateMap : MonoBehaviour {
	private bool  _isDebug;
	
	/// <summary>
	/// Set in Awake and returned by getInstance. It is null until a CreateMap has woken, and the
	/// last one to wake replaces it.
	/// </summary>
	private static CreateMap _instrance;
	
	private Transform   _thisTransform;
	
	private GameObject  _currentLevelObj;
	
	private int _debugLevelIndex = 1;
	
	public bool _isEdit = true;

	void Awake()
	{
		_instrance      = this;
		_thisTransform  = transform;
		
		if(  !_isEdit  ) {
			loadFirst();
		}
	}
	
	void Start(){
		
		if(_isEdit){
			_currentLevelObj	 = GameObject.Find("level1");
		}
		
		string levelDataStr  = StateManger.getInstance().getGameLevelDataToString();
		
		BXStatisticsManage.getInstance().StartLevel( levelDataStr );
		
	}
	
	void loadFirst () {
		
		// Boss mode returns early, so the level index and difficulty are not read.
		if (StateManger.getInstance().GetGameMode () == eGameMode.boss) {
			string bossPath = "Level/levelBossMode";
						
			GameObject bossLevelObj = Instantiate(Resources.Load(bossPath,typeof(GameObject))) as GameObject;
			
			bossLevelObj.transform.parent 	= transform.parent;
			
			setCurentLevelObj(bossLevelObj);
			
			return;
				
		}
			
		int levelIndex;
		if( _isDebug ){
			levelIndex = _debugLevelIndex;
		}else{
			levelIndex = GameMapManager.getInstance().GetCurrentLevelIndex();
		}
		
		// A non-positive index is only logged, and the path is still built from it.
		if( levelIndex <= 0 ) {
			Debug.Log("levelIndex index error!!!!!");
		}
		
		// Example: index 3 on hard gives "Level/level3_H". A difficulty outside the three branches
		// leaves "Level/level3".
		string path = "Level/level" + levelIndex;
		
		if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.easy) {
			path = path + "_E";
		}else if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.normall ) {
			path = path + "_N";
		}else if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.hard ) {
			path = path + "_H";
		}
		
		GameObject mapLevelObj = Instantiate(Resources.Load(path,typeof(GameObject))) as GameObject;
		
		// Parenting to this object's parent makes the level a sibling of CreateMap.
		mapLevelObj.transform.parent 	= transform.parent;
		
		setCurentLevelObj(mapLevelObj);
		
		System.GC.Collect();
		
	}
	
	public void setCurentLevelObj( GameObject obj ){
		_currentLevelObj = obj;
	}
	
	public static CreateMap getInstance(){
	    return _instrance;
	}
	
	
	/// <summary>
	/// Hands the level change to the load manager.
	/// </summary>
	public void changeNextLevel () {
		
		LoadManger.getInstance().changeToGame();
		
	}
	
	   
	IEnumerator loadLevelData (  ) {
	
		int levelIndex = GameMapManager.getInstance().GetCurrentLevelIndex();
		
		if( levelIndex <= 0 ) {
			Debug.Log("levelIndex index error!!!!!"); yield break;
		}
		
		string path = "Level/level" + levelIndex;
		
		if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.easy) {
			path = path + "_E";
		}else if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.normall ) {
			path = path + "_N";
		}else if( StateManger.getInstance().getDifficultyModeState() == eDifficultyModeState.hard ) {
			path = path + "_H";
		}
		
		
		GameObject mapLevelObj = Instantiate(Resources.Load(path,typeof(GameObject))) as GameObject;
		
		setCurentLevelObj( mapLevelObj );
		
		GameLogicManager.getInstance.updateNextLevel();
		
		System.GC.Collect();
		
		StopCoroutine( loadLevelData() );
		
	}
	
	
}
