/*
 * Drives a level's lifecycle as a scene singleton. Awake publishes the instance and loads the
 * hero, enemy, bullet and dialog managers. Start sets the world state to begin and schedules
 * background music after a half-second delay. Game-over checks read player lives from StateManger.
 * Ending the game either refills every player's lives when revives are unlimited, or switches to
 * the lose state and opens a pay page. openGameOverPage reports the failure, saves rank entries
 * and shows the failure page with scores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameLogicManager : MonoBehaviour {

	/// <summary>
	/// Static and public, so its value is shared across instances; initData sets it to true on
	/// every Start.
	/// </summary>
	public static bool isEditorLevel = false;

	/// <summary>
	/// Holds the instance whose Awake ran most recently; the public setter lets other code replace
	/// or clear it.
	/// </summary>
	static GameLogicManager instance = null;

	public static GameLogicManager getInstance {
		get {return instance;}
		set{instance=value;}
		}


	private eGame_World_State tempGameState;
	void Awake()
	{

		// Assigned before the manager loads, so getInstance already returns this object while they
		// run.
		instance = this;
	
		HeroManger.getInstance().load();
		EnemyManger.getInstance().load();
		BulletManger.getInstance().load();
		DialogManager.getInstance().load();
	}
	// Use this for initialization
	void Start () {

		initData();

		// Caps rendering at 30 frames per second, then requests full-screen 1920x1080 with that
		// same value passed as the refresh rate.
		Application.targetFrameRate = 30;
		Screen.SetResolution(1920, 1080, true, Application.targetFrameRate);

	}

	/// <summary>
	/// Defaults to true; within this class only setHeroFireLauncher changes it.
	/// </summary>
	private bool _isHeroFireLauncher = true;
	public bool isHeroFireLauncher( ) {
		return _isHeroFireLauncher;
		}
	public void setHeroFireLauncher(bool isFire ) {
		_isHeroFireLauncher=isFire;

		}
	//// Update is called once per frame
	void Update () {
	}

	private void initData()
	{
		// Puts the world back in the begin state each time Start runs, before the music is
		// scheduled.
		StateManger.getInstance().GameState= eGame_World_State.begin;
			isEditorLevel = true;
		playBackGroundMusic();

	}

	public void playBackGroundMusic()
    {

		//music can't play befor Awake excution is over 
		StartCoroutine(loadBackgroundMusic());


	}

     IEnumerator loadBackgroundMusic() 
     {

		//music can't play befor Awake excution is over 
         yield return new WaitForSeconds(0.5f);
		
		// Boss mode calls PlayBackgroundMusic directly; other modes call it only when getInstance
		// tests true, so both branches start the same music.
		eGameMode currentGameMode =StateManger.getInstance().GetGameMode();
		if(currentGameMode== eGameMode.boss)
		{

			GameBackGroundAudioManager.getInstance.PlayBackgroundMusic();
		}else if(GameBackGroundAudioManager.getInstance)
		{
			GameBackGroundAudioManager.getInstance.PlayBackgroundMusic();
		}
        StopCoroutine("loadBackgroundMusic");
    }

	public void InitUiItem()
	{
	}
	public void InitDialog()
	{
		// Story mode loads dialog data for the current level index first; every mode then starts
		// the delayed dialog coroutine.
		if(StateManger.getInstance().GetGameMode() == eGameMode.story)
		{
			DialogManager.getInstance().loadCurrentLevelDialogData(GameMapManager.getInstance().GetCurrentLevelIndex());
		}
		StartCoroutine(loadDialog());
	}

    IEnumerator loadDialog() 
    {
        // The two one-second waits add up to about two seconds before setIsScorllEnemy(false) runs
        // and the dialog begins.
        yield return new WaitForSeconds(1);
		
        yield return new WaitForSeconds(1);
		EnemyManger.getInstance().setIsScorllEnemy(false);
			DialogActionManager.getInstance.BeganDialog();
    }
	
	/// <summary>
	/// A lifeNum of 0 still counts as alive; only a value below 0 does. Example: one player at -1
	/// calls updateOver, while two players at -1 and 0 do not.
	/// </summary>
	public void checkGameOver()
	{
		bool isOnePlayer =StateManger.getInstance().GetIsOnePlayer();
		CurrentPlayerItemData playerItemData  =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne);
		Debug.Log("Debug checkGameOver :"+playerItemData.lifeNum);
		if(isOnePlayer)
		{
			if(playerItemData.lifeNum < 0)
			{
				updateOver();
			}
		}else
		{
			CurrentPlayerItemData playerTwoItemData =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo);
			if(playerItemData.lifeNum < 0 && playerTwoItemData.lifeNum < 0)
				updateOver();
		}
	}
	
	/// <summary>
	/// Resets the world state and UI for the next level and restarts the music. In two-player mode
	/// a bar is refilled only when that player's lifeNum is 0 or more, matching checkGameOver; in
	/// one-player mode P1's bar is refilled with no life check.
	/// </summary>
	public void updateNextLevel()
    {
		StateManger.getInstance().GameState= eGame_World_State.begin;
		combatUIPage.getInstacne.resetUIStart();


		playBackGroundMusic();
		bool isOnePlayer =StateManger.getInstance().GetIsOnePlayer();
		if(isOnePlayer)
		{
		combatUIPage.getInstacne.setP1HPProgressBarValue(1f);
		}else
		{
			CurrentPlayerItemData playerItemData =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne);
			if(playerItemData.lifeNum >=0)
			{
			combatUIPage.getInstacne.setP1HPProgressBarValue(1f);
			}
			CurrentPlayerItemData playerTwoIItemData =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo);
			if(playerTwoIItemData.lifeNum >=0)
			{
			combatUIPage.getInstacne.setP2HPProgressBarValue(1f);
			}
		}
		
	}

	/// <summary>
	/// With infinite revives, addLife(false) refills lives and leaves the game state as it is.
	/// Otherwise the lose state is set before a pay page opens: PayFreePage when isFreeVersions is
	/// true, PayPage otherwise.
	/// </summary>
	private void updateOver(){

		Debug.Log("updateOver 0");
		if(UserItemManage.getInstance().isInfiniteReviveTime())
		{
			addLife(false);
		}else
		{
			Debug.Log("updateOver 1");
			GameUpdate.getInstance.changeLoseOverState();
			Debug.Log("updateOver 2");
			if(StateManger.isFreeVersions){
				Debug.Log("updateOver 3");
				openPayFreePage();		
				Debug.Log("updateOver 4");
			}else{
				openPayPag();
				}
			Debug.Log("updateOver 5");
		}
		Debug.Log("updateOver 6");
	}

	private void openPayPag() {
		PayPage.getInstacne.openPage();
	}

	public void openPayFreePage() {
		PayFreePage.getInstacne.openPage();
		}

	/// <summary>
	/// The page is opened before its score fields are set, and both players' scores are written
	/// even in one-player mode.
	/// </summary>
	public void openGameOverPage() {

		int currentLevelIndex=GameMapManager.getInstance().GetCurrentLevelIndex();
		string gameLevelData =StateManger.getInstance().getGameLevelDataToString();
		BXStatisticsManage.getInstance().FailLevel(gameLevelData);
		setRankData();
		FailurePage.getInstacne.openPage();
		FailurePage.getInstacne.setP1ScoreValue(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerOne));
		FailurePage.getInstacne.setP2ScoreValue(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerTwo));
		}

	/// <summary>
	/// Every mode other than boss is ranked under JvQing. Each entry uses the player's plane id as
	/// its name, and player two gets a separate entry only in two-player mode.
	/// </summary>
	public void setRankData() {
		RankModeEnum rankModeEnum  =RankModeEnum.JvQing;
		eGameMode  gameModeType =StateManger.getInstance().GetGameMode();
		if(gameModeType == eGameMode.boss)
		{
		rankModeEnum  =RankModeEnum.Boss;
		}
		bool isOnePlayer =StateManger.getInstance().GetIsOnePlayer();
		PersonRankStruct PS =new PersonRankStruct();
		PS.playerName = StateManger.getInstance().GetPlayerOnePlaneId();
		PS.playerScore = GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerOne);
		RankDataSaveManager.getInstance().addData(rankModeEnum,PS);
		if(!isOnePlayer)
		{
			PersonRankStruct PS2 =new PersonRankStruct();
			PS2.playerName = StateManger.getInstance().GetPlayerTwoPlaneId();
			PS2.playerScore = GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerTwo);
			RankDataSaveManager.getInstance().addData(rankModeEnum,PS2);
		}
		
		}

	
	/// <summary>
	/// Sets each active player's lifeNum to StateManger.LifeMaxNum and revives that player through
	/// GameUpdate, even if lives remain; player two is handled only in two-player mode. Passing
	/// true also switches the world state to payItemBackGame.
	/// </summary>
	public void addLife(bool isBackGame) {
		
		bool isOnPlayer =StateManger.getInstance().GetIsOnePlayer();

		CurrentPlayerItemData playerItemData =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne);
		playerItemData.lifeNum = StateManger.LifeMaxNum;
		GameUpdate.getInstance.RevivePlayer(eHeroType.playerOne);
		Debug.Log("计费 addLife playerOne");
		if(!isOnPlayer)
		{
			playerItemData =StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo);
			playerItemData.lifeNum = StateManger.LifeMaxNum;
			GameUpdate.getInstance.RevivePlayer(eHeroType.playerTwo);
			Debug.Log("计费 addLife playerTwo");
		}
		if(isBackGame)
		{
			Debug.Log("计费 addLife isBackGame0");
			GameUpdate.getInstance.ChangeGameState(eGame_World_State.payItemBackGame);
			Debug.Log("计费 addLife isBackGame1");
		}
		}
	
}
