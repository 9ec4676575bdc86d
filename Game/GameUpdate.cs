/*
 * Scene-wide game controller: Start fixes frame rate and resolution, publishes itself through a
 * static instance and takes the object pool from the scene object named "pool". Pausing and
 * resuming fan out to background audio, named notifications, iTween's global pause flag and every
 * active particle system, with variants that leave one player's plane running. Win and lose
 * requests are routed by game mode to a state change plus pause, an enemy-manager exit or a
 * delayed end dialog. Reviving a player spends a life, refills the breaker count and rebuilds the
 * plane from the pool through CreatePlayer, which wires controllers, launchers and the entry path.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameUpdate : MonoBehaviour
{
	
	/// <summary>
	/// Assigned in Start or through the property setter; it is null until then, which
	/// isClearEnemyBulletFire checks for.
	/// </summary>
	private static GameUpdate instance;
	/// <summary>
	/// Stays null when the scene has no object named "pool", yet the bullet-recycling and
	/// plane-creation methods use it without a check.
	/// </summary>
	public static GamePool gamePool;
	/// <summary>
	/// Snapshot filled only by CheckInScreenEnemy; GetInScreenEnemy returns null before the first
	/// check.
	/// </summary>
	GameObject[] inScreenEnemy;
	
	public static GameUpdate getInstance
	{
		get
		{	
			return instance;
		}
		set
		{
			instance=value;
		}
	}
	
	/// <summary>
	/// Static, so it outlives this component; set by GamePause, cleared by GameResume and Start,
	/// and left untouched by the single-player pause variants.
	/// </summary>
	public  static bool _gamePause = false;
	
	/// <summary>
	/// Scratch array, refilled by each particle pause or resume with every Transform found in the
	/// scene.
	/// </summary>
	UnityEngine.Object[]ps;
	
	void Start ()
    {
		// Cleared here because a static flag would otherwise carry a pause over into a newly
		// loaded scene.
		_gamePause = false;
		
		Application.targetFrameRate=30;
		// The frame rate set above is passed as the preferred refresh rate for a fullscreen
		// 1920x1080 mode.
		Screen.SetResolution(1920,1080,true,Application.targetFrameRate);

		instance = this;
		
		GameObject poolObject = GameObject.Find("pool");
		if(poolObject)
		{
			gamePool = poolObject.GetComponent<GamePool>();
		}
		
	}
	
	/// <summary>
	/// Only win, lose and payItemBackGame do anything; every other state returns without touching
	/// StateManger.
	/// </summary>
	public void ChangeGameState( eGame_World_State state )
	{
		switch (state) 
		{
			case eGame_World_State.normal:
				break;
			case eGame_World_State.pause:
				break;
			case eGame_World_State.win:
                StateManger.getInstance().GameState = state;
				GamePause();
				break;
			case eGame_World_State.lose:
                StateManger.getInstance().GameState = state;
				GamePause();
				break;
	
            case eGame_World_State.payItemBackGame:
                // The stored state is playing, not the payItemBackGame value that was passed in,
                // and play resumes immediately.
                StateManger.getInstance().GameState = eGame_World_State.playing;
                GameResume();
                break;
			case eGame_World_State.begin:
				break;
			case eGame_World_State.over:
				break;
			case eGame_World_State.pause_to_game:
				break;
			default:
				break;
				
		}
	}
	
	/// <summary>
	/// Full pause: sets the static flag, then stops audio, posts the two general notifications,
	/// freezes iTween and particles, and posts a per-player pause only for planes BJGameTools
	/// currently holds.
	/// </summary>
	public void GamePause()
	{
		_gamePause = true;
		GameBackGroundAudioManager.getInstance.Pause();
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Pause");
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "APause");
		iTween.isPause = true;
		PauseAllParticle();
		
		//暂停飞机
		if(BJGameTools.getInstance().getPlayerOne()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "PausePlayerOne");
		if(BJGameTools.getInstance().getPlayerTwo()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "PausePlayerTwo");
	}
	
	public void GameResume()
	{
		// Mirrors GamePause step for step, so any step added to one should be added to the other.
		_gamePause = false;
		GameBackGroundAudioManager.getInstance.Resume();
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Resume");
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "AResume");
		iTween.isPause = false;
		ResumeAllParticle();
		
		//恢复飞机
		if(BJGameTools.getInstance().getPlayerOne()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "ResumePlayerOne");
		if(BJGameTools.getInstance().getPlayerTwo()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "ResumePlayerTwo");
	}
	
	/// <summary>
	/// Freezes everything except player one: posts "Pause" and only player two's notification,
	/// skips "APause" and leaves _gamePause false. GameResumeElsePlayerOne is its matching undo.
	/// </summary>
	public void GamePauseElsePlayerOne()
    {
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Pause");
		if(BJGameTools.getInstance().getPlayerTwo()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "PausePlayerTwo");
		
		iTween.isPause = true;
		PauseAllParticle();
		GameBackGroundAudioManager.getInstance.Pause();
	}
	
	public void GameResumeElsePlayerOne()
	{
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Resume");
		if(BJGameTools.getInstance().getPlayerTwo()!=null)
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "ResumePlayerTwo");

		iTween.isPause = false;
		ResumeAllParticle();
		GameBackGroundAudioManager.getInstance.Resume();
	}
	//===
	public void GamePauseElsePlayerTwo()
	{
		// Mirror of GamePauseElsePlayerOne with the roles swapped: player two keeps running and
		// only player one gets a pause notification.
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Pause");
		
		if(BJGameTools.getInstance().getPlayerOne()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "PausePlayerOne");
		iTween.isPause = true;
		PauseAllParticle();
		GameBackGroundAudioManager.getInstance.Pause();
	}
	
	public void GameResumeElsePlayerTwo()
	{
		NotificationCenter.getInstance().PostNotification( sender: this,aName: "Resume");

		if(BJGameTools.getInstance().getPlayerOne()!=null)	
			NotificationCenter.getInstance().PostNotification( sender: this,aName: "ResumePlayerOne");
		
		iTween.isPause = false;
		ResumeAllParticle();
		GameBackGroundAudioManager.getInstance.Resume();
	}
	
		
	public void PauseAllParticle()
	{
		
		// Scans every loaded Transform on each call, so the cost grows with the whole scene, not
		// just the number of particle systems.
		ps = FindObjectsOfType(typeof(Transform));
		foreach(Transform p in ps) {
            Transform t = p.GetComponent<Transform>();
			if (t != null){
				ParticleSystem ps1 = p.GetComponent<ParticleSystem>();
				if(ps1 != null && t.gameObject.activeInHierarchy)
				{
					// Passing true also pauses particle systems on child objects.
					ps1.Pause(true);
				}
			}
		}
	}
	
	public void ResumeAllParticle()
	{
		
		ps = FindObjectsOfType(typeof(Transform));
		
		foreach(Transform p in ps) {
			Transform t = p.GetComponent<Transform>();
			if (t != null){
				ParticleSystem ps1 = p.GetComponent<ParticleSystem>();
				// Restarts only systems that report being paused, so systems that were stopped or
				// never played stay idle after a resume.
				if(ps1 != null && ps1.isPaused==true)
				{
					ps1.Play(true);
				}
			}
		}
	}
	
	public void DestroyInScreenHeroBullet()
	{
		// Returns every active object tagged heroBullet to the pool; tagged objects without a
		// HeroBulletInf component are skipped.
		GameObject[] playerBullet = GameObject.FindGameObjectsWithTag("heroBullet");
		foreach(GameObject g in playerBullet)
        {
            if (g.activeInHierarchy)
			{
				HeroBulletInf bullet = g.GetComponent<HeroBulletInf>();

				if(bullet)
				{
					gamePool.RecycleHeroBulletPoolObj(bullet);
				}
			}
		}
	}
	
	/// <summary>
	/// Turned on by DestroyInScreenEnemyBullet and stays on until a caller passes false to
	/// setClearEnemyBullet.
	/// </summary>
	bool _isClaerEnemyBullet=false;
	public void setClearEnemyBullet(bool isClear)
	{
		_isClaerEnemyBullet=isClear;
	}
	
	/// <summary>
	/// Static entry point for callers without a reference; reports false while no instance has been
	/// set.
	/// </summary>
	public static bool isClearEnemyBulletFire()
	{
		if(instance==null)
			return false;
		return instance.isClearEnemyBullet();
	}
	
	public bool isClearEnemyBullet()
	{
		return _isClaerEnemyBullet;
	}
	
	public void DestroyInScreenEnemyBullet()
	{
		GameObject[] bossWingMans = GameObject.FindGameObjectsWithTag("bossWingman");
		// The flag is raised before any enemy bullet is removed; wingmen and lasers are destroyed
		// outright, while enemyBullet objects go back to the pool.
		getInstance.setClearEnemyBullet(true);
		foreach(GameObject w in bossWingMans)
		{
			if (w.activeInHierarchy)
				Destroy(w);
		}
		GameObject[] laser = GameObject.FindGameObjectsWithTag("enemyLaser");
		foreach(GameObject l in laser)
		{
			if (l.activeInHierarchy)
				Destroy(l);
		}
		GameObject[] bullet = GameObject.FindGameObjectsWithTag("enemyBullet");
		foreach(GameObject g in bullet)
        {
            if (g.activeInHierarchy)
			{
				gamePool.RecycleBulletPoolObj(g.GetComponent<EnemyBulletStack>());
			}
		}
	}
	
	public GameObject[] GetInScreenEnemy()
	{
		return inScreenEnemy;
	}
	
	/// <summary>
	/// Two passes with the same test: the first counts qualifying enemies, the second fills an
	/// array of exactly that size. For example, 5 tagged enemies of which 3 are active, have an
	/// enabled collider and are inside Camera.main give a length-3 array. Both conditions must stay
	/// identical, or the second pass overruns the array or leaves null slots.
	/// </summary>
	public void CheckInScreenEnemy()
	{
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("enemy");
		int tempNum=0;
		for(int i=0;i<enemy.Length;i++)
		{
            if (enemy[i].activeInHierarchy && enemy[i].collider2D!=null && enemy[i].collider2D.enabled==true &&
			!GameTools.getInstance().checkOutCamera(Camera.main, enemy[i]))
			{
				tempNum++;
			}
		}
		inScreenEnemy=null;
		
		inScreenEnemy = new GameObject[tempNum];
		int tempNum2=0;
		for(int i=0;i<enemy.Length;i++)
		{
			if (enemy[i].activeInHierarchy && enemy[i].collider2D!=null && enemy[i].collider2D.enabled==true &&
			!GameTools.getInstance().checkOutCamera(Camera.main, enemy[i]))
			{
			     inScreenEnemy[tempNum2]=enemy[i];
				 tempNum2++;
			}
		}
		
	}
	
	/// <summary>
	/// A normal win does not call ChangeGameState here; it is handed to
	/// EnemyManger.PlayerPlaneOutScreen.
	/// </summary>
	void changeStateWin()
	{
        EnemyManger.getInstance().PlayerPlaneOutScreen();
	}
	
	 IEnumerator DelayToWin()
    {
		// Holds the win state back by one second of scaled time before pausing.
		yield return new WaitForSeconds(1.0f);
		ChangeGameState(eGame_World_State.win);
    }
	
	void changeStateLose()
	{
		DelayToLose();
	}
	
	/// <summary>
	/// Runs at once; despite the name, a loss is applied without any wait.
	/// </summary>
	void DelayToLose()
	{
		ChangeGameState(eGame_World_State.lose);
	}
	
	/// <summary>
	/// Story mode ends with the level's closing dialog; normal, endless and boss modes take the
	/// plane-exit win path; any other mode does nothing.
	/// </summary>
	public void changeWinOverState()
	{
        eGameMode model = StateManger.getInstance().GetGameMode();

		switch (model) 
		{
		case eGameMode.normal:
			changeStateWin();
			break;
		case eGameMode.story:
			changeEndDialog ();
			break;
		case eGameMode.endless:
			changeStateWin();
			break;
		case eGameMode.boss:
			changeStateWin();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Every listed mode ends the same way, with the immediate lose state and pause.
	/// </summary>
	public void changeLoseOverState()
	{
        eGameMode model = StateManger.getInstance().GetGameMode();
        switch (model) 
		{
		case eGameMode.normal:
			changeStateLose();
			break;
		case eGameMode.story:
			changeStateLose ();
			break;
		case eGameMode.endless:
			changeStateLose();
			break;
		case eGameMode.boss:
			changeStateLose();
			break;
		default:
			break;
		}
		
	}


	void changeEndDialog()
	{	
		// The dialog data for the current level is loaded before the coroutine starts, so it is in
		// place when BeganDialog runs.
		DialogManager.getInstance().loadCurrentLevelDialogData(GameMapManager.getInstance().GetCurrentLevelIndex(), false);
		StartCoroutine(loadEndDialog());
	}
	
	
	IEnumerator loadEndDialog()
	{
        // Two consecutive one-second waits give a two-second delay before enemy scrolling stops
        // and the dialog begins.
        yield return new WaitForSeconds(1.0f);

        yield return new WaitForSeconds(1.0f);
		EnemyManger.getInstance().setIsScorllEnemy(false);
		DialogActionManager.getInstance.BeganDialog();
	}
	
     /// <summary>
     /// Hands the player id and controller to every launcher on a plane. The "launcher",
     /// "small_launcher_item" and "small_item" children are used without null checks, so the plane
     /// prefab must have them. Each direct child of small_launcher_item must carry a
     /// HeroLauncherBase, while the three small_item sub-items may be absent.
     /// </summary>
     public void checkLauncher(GameObject obj, eHeroType playerId,PlayerControllerBase pcb)
     {
        Transform L1 = obj.transform.FindChild("launcher");
        // Collects every HeroLauncherBase component on the single launcher object, not on its
        // children.
        HeroLauncherBase[] heroLauncherBase = L1.GetComponents<HeroLauncherBase>();
        for (int i = 0; i < heroLauncherBase.Length; i++)
        {
             heroLauncherBase[i].CheckerPlayerController(playerId, pcb);
        }


        Transform SmallL1 = obj.transform.FindChild("small_launcher_item");
        foreach (Transform child in SmallL1)
         {

             HeroLauncherBase smallHeroLauncher = child.GetComponent<HeroLauncherBase>();
             smallHeroLauncher.CheckerPlayerController(playerId, pcb);
         }



        Transform small_launcher_itemObj = obj.transform.FindChild("small_item");
        Transform small_launcher_item0 = small_launcher_itemObj.FindChild("small_item_one");
        Transform small_launcher_item1 = small_launcher_itemObj.FindChild("small_item_two");
        Transform small_launcher_item2 = small_launcher_itemObj.FindChild("small_item_three");

        setPlayerSmallController(playerId, pcb, small_launcher_item0);
        setPlayerSmallController(playerId, pcb, small_launcher_item1);
        setPlayerSmallController(playerId, pcb, small_launcher_item2);
     }


     /// <summary>
     /// Walks two levels down, to the sub-item's grandchildren, and skips any missing sub-item or
     /// any grandchild without a launcher.
     /// </summary>
     private void setPlayerSmallController(eHeroType playerId, PlayerControllerBase pcb, Transform smallItem)
     {
         if (smallItem == null)
         {
             return;
         }

         foreach (Transform child in smallItem)
         {
             foreach (Transform itemChild in child)
             {

                 HeroLauncherBase smallHeroLauncher = itemChild.GetComponent<HeroLauncherBase>();
                 if (smallHeroLauncher)
                 {
                     smallHeroLauncher.CheckerPlayerController(playerId, pcb);
                 }
             }

         }
     }

	/// <summary>
	/// Both branches first reset the launcher level to 0 and the wing plane to normal, whether or
	/// not a life remains. For example, lifeNum 1 drops to 0 and the plane is rebuilt; a later
	/// death with lifeNum 0 sets it to -1 and asks for a game-over check.
	/// </summary>
	public void RevivePlayer(eHeroType type)
	{
        //清理发射器
        CurrentPlayerItemData CurrentPlayerItemDataObj = null;
        switch (type)
        {
            case eHeroType.playerOne:
                StateManger.getInstance().PlayOneLauncherLevel = 0;
                StateManger.getInstance().HeroOneWinPlaneType = ePropWingPlaneType.normal;
                CurrentPlayerItemDataObj = StateManger.getInstance().GetCurrentPlayerItemData(type);
                if (CurrentPlayerItemDataObj.lifeNum > 0)
                {
                    CurrentPlayerItemDataObj.lifeNum--;
                    combatUIPage.getInstacne.setP1LifeValue(CurrentPlayerItemDataObj.lifeNum);

                    // The breaker count is refilled to StateManger.BreakerMaxNum on every revive,
                    // and the UI is set to the same value.
                    StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum = StateManger.BreakerMaxNum;
                    combatUIPage.getInstacne.setP1InsuranceValue(StateManger.BreakerMaxNum);
                    autoRevivePlayOne();
                }
                else
                {
                    // -1 marks a player with no lives left, which sets it apart from a player who
                    // is alive on their last life (0).
                    CurrentPlayerItemDataObj.lifeNum = -1;
                    GameLogicManager.getInstance.checkGameOver();

                }
                break;
            case eHeroType.playerTwo:
                StateManger.getInstance().PlayTwoLauncherLevel = 0;
                StateManger.getInstance().HeroTwoWinPlaneType = ePropWingPlaneType.normal;
                CurrentPlayerItemDataObj = StateManger.getInstance().GetCurrentPlayerItemData(type);
                if (CurrentPlayerItemDataObj.lifeNum > 0)
                {
                    CurrentPlayerItemDataObj.lifeNum--;
                    combatUIPage.getInstacne.setP2LifeValue(CurrentPlayerItemDataObj.lifeNum);

                    StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum = StateManger.BreakerMaxNum;
                    combatUIPage.getInstacne.setP2InsuranceValue(StateManger.BreakerMaxNum);
                    autoRevivePlayTow();
                }
                else
                {
                    CurrentPlayerItemDataObj.lifeNum = -1;
                    GameLogicManager.getInstance.checkGameOver();
                }
                break;
        }
	}

    private void autoRevivePlayOne()
    {
        getInstance.CreatePlayer(StateManger.getInstance().GetPlayerOnePlaneId(), eHeroType.playerOne, false);
    }
    private void autoRevivePlayTow()
    {
        getInstance.CreatePlayer(StateManger.getInstance().GetPlayerTwoPlaneId(), eHeroType.playerTwo, false);
    }
	
	public void InitPlaneToScreen()
	{
    }

    /// <summary>
    /// planeId -1 means no plane is created; ids 1, 2 and 3 pick the matching pool initializer at
    /// this object's position. Each plane carries both controller types, and only the one matching
    /// heroType is enabled.
    /// </summary>
    public void CreatePlayer(int planeId, eHeroType heroType, bool isFirst)
    {
        GameObject planeInstance = null;
        GameObject generatorHero = null;
        if (planeId != -1)
        {
            switch (planeId)
            {
                case 1:
                    planeInstance = gamePool.InitializeHeroPlaneOne(transform.position);
                    break;
                case 2:
                    planeInstance = gamePool.InitializeHeroPlaneTwo(transform.position);
                    break;
                case 3:
                    planeInstance = gamePool.InitializeHeroPlaneThree(transform.position);
                    break;
            }

            PlayerOneController p =(PlayerOneController)planeInstance.GetComponent(typeof(PlayerOneController));
            PlayerTwoController p2=(PlayerTwoController)planeInstance.GetComponent(typeof(PlayerTwoController));
            switch (heroType) 
            {
                case eHeroType.playerOne:
                    p.enabled = true;
                    p2.enabled = false;
                    p.SetIsRevivePathOver(false);
                    generatorHero = GameObject.Find("playerOne");
                    CreateOneHero  createOneHero=generatorHero.GetComponent<CreateOneHero>();
                    // The spawn parent is first moved back to its stored local position; the plane
                    // is then parented to it and placed on it.
                    generatorHero.transform.localPosition=createOneHero.getPlayerLocalPos();
                    planeInstance.transform.parent = generatorHero.transform;
                    planeInstance.transform.position = generatorHero.transform.position;

                    HeroControlBase heroControlBase=planeInstance.GetComponent<HeroControlBase>();
                    heroControlBase.SetHeroType(eHeroType.playerOne);
                    heroControlBase.SetPlayerCB(p);
                    // initData runs after SetHeroType and SetPlayerCB, and the HP bar is then
                    // filled from the fresh value.
                    heroControlBase.initData();
                    heroControlBase.updateHpBar( heroControlBase.GetHp() );

                    BJGameTools.getInstance().setPlayerOne(planeInstance);

                    checkLauncher(planeInstance, eHeroType.playerOne, p);

                    heroControlBase.setShowCreateShield();

                    //重生发射器
                    if( StateManger.getInstance().PlayOneLauncherLevel >=  p.fireLevelMax)
                    {
                        StateManger.getInstance().PlayOneLauncherLevel-=1;
                    }
                    break;
                case eHeroType.playerTwo:
                    p.enabled = false;
                    p2.enabled = true;
                    p2.SetIsRevivePathOver(false);
                    generatorHero = GameObject.Find("playerTwo");
                    CreateOneHero  createOneHero1=generatorHero.GetComponent<CreateOneHero>();
                    generatorHero.transform.localPosition=createOneHero1.getPlayerLocalPos();
                    planeInstance.transform.parent = generatorHero.transform;
                    planeInstance.transform.position = generatorHero.transform.position;

                    HeroControlBase heroControlBase2=planeInstance.GetComponent<HeroControlBase>();
                    heroControlBase2.SetHeroType(eHeroType.playerTwo);
                    heroControlBase2.SetPlayerCB(p2);
                    heroControlBase2.initData();
                    heroControlBase2.updateHpBar( heroControlBase2.GetHp() );

                    BJGameTools.getInstance().setPlayerTwo(planeInstance);

                    checkLauncher(planeInstance, eHeroType.playerTwo, p2);
                    heroControlBase2.setShowCreateShield();

                    //重生发射器
                    if(StateManger.getInstance().PlayTwoLauncherLevel >=  p2.fireLevelMax)
                    {
                        StateManger.getInstance().PlayTwoLauncherLevel-=1;
                    }
                    break;
            }
            // isFirst is passed straight to startInscene; the two branches differ only in that
            // flag.
            if (planeInstance)
            {
                if (isFirst)
                {
                    generatorHero.GetComponent<HeroInScene>().startInscene(true, planeInstance);
                }
                else
                {
                    generatorHero.GetComponent<HeroInScene>().startInscene(false, planeInstance);
                }
            }
        }
    }
}
