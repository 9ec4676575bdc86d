/*
 * Plays the end-of-level sequence after a boss falls, as a state machine stepped by Update.
 * StartEffect sets the shared isBegin flag, stores the boss and its enemy controller, centers the
 * boss, switches the game to cameraEffect and clears bullets on screen. Each state either blends
 * the camera blur settings from the state_* values to the next_state_* values over next_state_time
 * seconds, or just waits. It then sets the next targets and spawns or destroys effects. The states
 * run READY, MOVE, POWER, SHOOT, SHOOTING, BOMB, BOMBING, RESET, SCORE_DELAY and OUT_SCENE, and
 * OUT_SCENE returns to READY and stops.
 */
using UnityEngine;

/***
 * 给Main camera 添加着色器
 * 通过状态机改变着色器的属性
 * **/

public class GameOverEffectManager : MonoBehaviour
{
    /// <summary>
    /// The states are taken in numeric order from 0 to 9, and OUT_SCENE finally sets READY again
    /// and clears isBegin.
    /// </summary>
    private const int STATE_READY = 0;
    private const int STATE_MOVE = 1;
    private const int STATE_POWER = 2;
    private const int STATE_SHOOT = 3;
    private const int STATE_SHOOTING = 4;
    private const int STATE_BOMB = 5;
    private const int STATE_BOMBING = 6;
    private const int STATE_RESET = 7;
    private const int STATE_SCORE_DELAY = 8;
    private const int STATE_OUT_SCENE = 9;
    /// <summary>
    /// state_* hold the blur settings at the start of the current blend and next_state_* the
    /// targets; the resting settings are 0, 0, 0.26 and 1.
    /// </summary>
    private float state_X = 0;
    private float state_Y = 0;
    private float state_Size = 0.26f;
    private float state_Eyes = 1;
    /// <summary>
    /// state_time counts seconds in the current state, and next_state_time is how long that state
    /// lasts.
    /// </summary>
    private float state_time = 0;

    private float next_state_X = 0;
    private float next_state_Y = 0;
    private float next_state_Size = 0.26f;
    private float next_state_Eyes = 1;
    private float next_state_time = 0;
    /// <summary>
    /// Static, so _state and isBegin are shared through the class; StartEffect works on whichever
    /// instance last ran Awake.
    /// </summary>
    private static int _state;
    private bool isOnePlayer = true;
    private GameObject playerOnePlane;
    private GameObject playerTwoPlane;
    private float plane_x = 0;
    /// <summary>
    /// Point the planes are pulled toward during MOVE.
    /// </summary>
    private float plane_y = 2560;
    /// <summary>
    /// Scratch vector reused for each plane position in MOVE.
    /// </summary>
    private Vector3 pos = new Vector3(0,0,0);

    public bool _isOpenCameraEffect;
    public CameraFilterPack_Blur_Focus cameraEffect;
    public Transform bulletLaser;//卫星炮的子弹
    private Transform superLaser;//卫星炮的子弹

    public Transform bossExplodeEffect;//boss死亡爆炸效果
    private Transform explodeEffect;
    public Transform _hetiXuli;//合体之后的蓄力效果
    public Transform _yuanhuan;//合体之后的蓄力效果
    private ShakeCamera _shakeCamera;
    public GameObject _mapScrollChangeOutScene;
    private static bool isBegin = false;//初始化


    private static GameOverEffectManager _instrance;

    /**
     * boss类
     * **/
    private BossBase _bossPlane;

    /// <summary>
    /// Seconds spent in SCORE_DELAY before the planes leave the scene.
    /// </summary>
    private float _scoreTime = 3f;
    private float _scoreTimeCount;
    private EnemyControlBase _controlBase;

    private Transform _thisTransform;
    public void setEnemyControlBase(EnemyControlBase controlBase) {
        _controlBase = controlBase;
    }

    public void setBossPlane(BossBase plane)
    {
        _bossPlane = plane;
    
    }

    void Awake()
    {
        _thisTransform = transform;
        _instrance = this;
        // Pushes the resting settings, then disables the filter, so it has no effect until
        // StartEffect turns it on when _isOpenCameraEffect is set.
        cameraEffect.SetEffectData(state_X, state_Y, state_Size, state_Eyes);
		cameraEffect.enabled = false;
    }
	// Use this for initialization
	void Start ()
    {
        _shakeCamera = GetComponent<ShakeCamera>();
        isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
        _state = STATE_READY;
	}

    public static void StartEffect(BossBase plane,EnemyControlBase controlBase)
    {
        // Update does nothing until this flag is set; it is cleared at the end of OUT_SCENE.
        isBegin = true;
        _state = STATE_READY;
        if (_instrance._isOpenCameraEffect)
        {
            _instrance.cameraEffect.enabled = true;
        }
        _instrance.setBossPlane(plane);
        _instrance.setEnemyControlBase(controlBase);
        // plane must not be null, because it is used here before anything else checks it.
        plane.startInCenter();
        StateManger.getInstance().GameState = eGame_World_State.cameraEffect;
        GameUpdate.getInstance.DestroyInScreenEnemyBullet();
        GameUpdate.getInstance.DestroyInScreenHeroBullet();
    }

    private void moveCenter(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        // Only stops any iTween motion on the plane; the movement toward the center is done frame
        // by frame in STATE_MOVE.
        iTween.Stop(obj);
    }

	// Update is called once per frame
    void Update()
    {
        if (isBegin)
        {
            switch (_state)
            {
                // READY lasts one frame: it sets the MOVE targets (blur Y -1, size 10, eyes 30
                // over one second) and saves progress.
                case STATE_READY:
                    GameBackGroundAudioManager.getInstance.Stop();
                    _state = STATE_MOVE;
                    state_time = 0;
                    //第1个动作 画面变大
                    next_state_X = 0;
                    next_state_Y = -1f;
                    next_state_Size = 10f;
                    next_state_Eyes = 30f;
                    next_state_time = 1f;
                    saveGameData();
                    // On a first run the state_* values are still at rest, so the filter starts
                    // from 0, 0, 0.26 and 1.
                    cameraEffect.SetEffectData(state_X, state_Y, state_Size, state_Eyes);
                    //获取英雄位置 移动到屏幕中央
                    isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
                    if (isOnePlayer)
                    {
                        playerOnePlane = BJGameTools.getInstance().getPlayerOne();
                        moveCenter(playerOnePlane);
                    }
                    else
                    {
                        playerOnePlane = BJGameTools.getInstance().getPlayerOne();
                        playerTwoPlane = BJGameTools.getInstance().getPlayerTwo();
                        moveCenter(playerOnePlane);
                        moveCenter(playerTwoPlane);
                    }
                    //英雄转换为普通状态
                    resetHeroAnimationNormal();
                    break;

                case STATE_MOVE:
                    GameUpdate.getInstance.DestroyInScreenEnemyBullet();//子弹清除
                    if (state_time < next_state_time)
                    {
                        // Linear blend. At 0.5 s of 1 s, scale is 0.5, so size is 0.26 + (10 -
                        // 0.26) * 0.5 = 5.13, eyes is 1 + 29 * 0.5 = 15.5 and Y is -0.5.
                        float scale = state_time / next_state_time;
                        cameraEffect.SetEffectData(state_X + (next_state_X - state_X) * scale, state_Y + (next_state_Y - state_Y) * scale,
                                                   state_Size + (next_state_Size - state_Size) * scale, state_Eyes + (next_state_Eyes - state_Eyes) * scale);
                        // Time is added after the blend, so the last blended frame stays just
                        // under scale 1; the else branch then sets the end values exactly.
                        state_time += Time.deltaTime;
                        if (playerOnePlane)
                        {
                            pos.x = playerOnePlane.transform.position.x;
                            pos.y = playerOnePlane.transform.position.y;
                            pos.z = playerOnePlane.transform.position.z;
                            // Each frame moves the plane by the fraction scale of its remaining
                            // distance, counted from where it already is. From x = 400 at scale
                            // 0.5, it moves to 200. z is kept.
                            pos.x = pos.x + (plane_x - pos.x) * scale;
                            pos.y = pos.y + (plane_y - pos.y) * scale;
                            playerOnePlane.transform.position = pos;
                        }
                        if (!isOnePlayer)
                        {
                            if (playerTwoPlane)
                            {
                                pos.x = playerTwoPlane.transform.position.x;
                                pos.y = playerTwoPlane.transform.position.y;
                                pos.z = playerTwoPlane.transform.position.z;
                                pos.x = pos.x + (plane_x - pos.x) * scale;
                                pos.y = pos.y + (plane_y - pos.y) * scale;
                                playerTwoPlane.transform.position = pos;
                            }
                        }
                    }
                    else
                    {
                        // Stores the MOVE targets as the new start values so the next blend
                        // continues from where this one ended.
                        _state = STATE_POWER;
                        state_X = 0f;
                        state_Y = -1f;
                        state_Size = 10f;
                        state_Eyes = 30f;
                        state_time = 0;
                        next_state_time = 1f;
                        // The field now points to the spawned copy, which is destroyed two seconds
                        // later.
                        _hetiXuli= (Transform)GameObject.Instantiate(_hetiXuli);
                        if (playerOnePlane)
                        {
                            // The effect goes to player one's plane if there is one, otherwise
                            // player two's.
                            _hetiXuli.position = new Vector3(playerOnePlane.transform.position.x, playerOnePlane.transform.position.y, -250f);
                        }
                        else if (playerTwoPlane)
                        {
                            _hetiXuli.position = new Vector3(playerTwoPlane.transform.position.x, playerTwoPlane.transform.position.y, -250f);
                        }
                        AutoPlayManage.getInstance().playGameWinEffect();
                        Destroy(_hetiXuli.gameObject, 2f);
                    }
                    break;

                case STATE_POWER:
                    
                    // POWER only waits for next_state_time, one second, with the blur held.
                    if (state_time < next_state_time)
                    {
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        _state = STATE_SHOOT;
                        state_time = 0;
                        next_state_X = 0;
                        next_state_Y = 0;
                        next_state_Size = 10f;
                        next_state_Eyes = 30f;
                        // SHOOT blends only Y, from -1 to 0 over two seconds; size and eyes stay
                        // at 10 and 30.
                        next_state_time = 2f;
                        if (playerOnePlane)
                        {
                            superLaser = (Transform)GameObject.Instantiate(bulletLaser,
                                            new Vector3(playerOnePlane.transform.position.x, playerOnePlane.transform.position.y, -230f),
                                            playerOnePlane.transform.rotation);
                        }
                        else if (playerTwoPlane)
                        {
                            superLaser = (Transform)GameObject.Instantiate(bulletLaser,
                                            new Vector3(playerTwoPlane.transform.position.x, playerTwoPlane.transform.position.y, -230f),
                                            playerTwoPlane.transform.rotation);
                        }
                        // Needs superLaser to have been spawned, which depends on at least one
                        // plane being present.
                        HeroFreeLaserBullet freeLaser = superLaser.GetComponent<HeroFreeLaserBullet>();
                        freeLaser.setFireTime(7);
                        freeLaser.setWarningTime(1);
                        freeLaser.beginTrachUpdate();
                    }
                    break;

                case STATE_SHOOT:
                    if (state_time < next_state_time)
                    {
                        float scale = state_time / next_state_time;
                        cameraEffect.SetEffectData(state_X + (next_state_X - state_X) * scale, state_Y + (next_state_Y - state_Y) * scale,
                                                   state_Size + (next_state_Size - state_Size) * scale, state_Eyes + (next_state_Eyes - state_Eyes) * scale);
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        _yuanhuan = (Transform)GameObject.Instantiate(_yuanhuan);
                        if (playerOnePlane)
                        {
                            _yuanhuan.position = new Vector3(playerOnePlane.transform.position.x, playerOnePlane.transform.position.y, -230f);
                        }
                        else if (playerTwoPlane)
                        {
                            _yuanhuan.position = new Vector3(playerTwoPlane.transform.position.x, playerTwoPlane.transform.position.y, -230f);
                        }
                        _state = STATE_SHOOTING;
                        state_X = 0;
                        state_Y = 0;
                        state_Size = 10f;
                        state_Eyes = 30f;
                        state_time = 0;
                        next_state_time = 1.5f;
                        // The shake started here keeps going until BOMBING calls closeShakeCamera.
                        ShakeCamera.shakeCamera(10f, 0.02f);
                    }
                    break;
                case STATE_SHOOTING:
                    // SHOOTING holds for 1.5 seconds while the laser and ring play.
                    if (state_time < next_state_time)
                    {
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        _state = STATE_BOMB;
                        state_time = 0;
                        next_state_X = 0;
                        next_state_Y = 1f;
                        next_state_Size = 10f;
                        next_state_Eyes = 30f;
                        next_state_time = 1f;
                        if (playerOnePlane)
                        {
                            // The explosion goes at the plane's x, at height 3200.
                            explodeEffect = (Transform)GameObject.Instantiate(bossExplodeEffect,
                                            new Vector3(playerOnePlane.transform.position.x, 3200, -240f),
                                            playerOnePlane.transform.rotation);
                        }
                        else if (playerTwoPlane)
                        {
                            explodeEffect = (Transform)GameObject.Instantiate(bossExplodeEffect,
                                                        new Vector3(playerTwoPlane.transform.position.x, 3200, -240f),
                                                        playerTwoPlane.transform.rotation);
                        }
                        AutoPlayManage.getInstance().playBossDieAudio();
                    }
                    break;
                case STATE_BOMB:
                    // BOMB blends Y from 0 to 1 over one second.
                    if (state_time < next_state_time)
                    {
                        float scale = state_time / next_state_time;
                        cameraEffect.SetEffectData(state_X + (next_state_X - state_X) * scale, state_Y + (next_state_Y - state_Y) * scale,
                                                   state_Size + (next_state_Size - state_Size) * scale, state_Eyes + (next_state_Eyes - state_Eyes) * scale);
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        state_X = 0;
                        state_Y = 1f;
                        state_Size = 10f;
                        state_Eyes = 30f;
                        state_time = 0;
                        _state = STATE_BOMBING;
                        next_state_time = 2f;
                    }
                    break;
                case STATE_BOMBING:
                    // BOMBING holds for two seconds, then stops the shake, ends the enemy and
                    // removes the explosion, laser and ring it spawned.
                    if (state_time < next_state_time)
                    {
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        state_time = 0;
                        _state = STATE_RESET;
                        next_state_X = 0;
                        next_state_Y = 0;
                        next_state_Size = 0.26f;
                        next_state_Eyes = 1;
                        next_state_time = 1f;
                        _shakeCamera.closeShakeCamera();
                        //敌机自杀，移动到玩家身后
                        ((EnemyNormalControl)_controlBase).dieUpdate();
                        Destroy(explodeEffect.gameObject);
                        Destroy(superLaser.gameObject);
                        Destroy(_yuanhuan.gameObject);
                    }
                    break;
                case STATE_RESET:
                    // RESET blends from Y 1, size 10, eyes 30 back to the resting 0, 0.26 and 1
                    // over one second.
                    if (state_time < next_state_time)
                    {
                        float scale = state_time / next_state_time;
                        cameraEffect.SetEffectData(state_X + (next_state_X - state_X) * scale, state_Y + (next_state_Y - state_Y) * scale,
                                                   state_Size + (next_state_Size - state_Size) * scale, state_Eyes + (next_state_Eyes - state_Eyes) * scale);
                        state_time += Time.deltaTime;
                    }
                    else
                    {
                        _state = STATE_SCORE_DELAY;
                        _scoreTimeCount = _scoreTime;
                        state_X = 0;
                        state_Y = 0;
                        state_Size = 0.26f;
                        state_Eyes = 1;
                        state_time = 0;
                        // With the blur back at rest, the filter is switched off, and the game
                        // state winDelayTime covers the score wait.
                        cameraEffect.SetIsCloseEffect(true);
                        cameraEffect.enabled = false;//恢复正常颜色
                        StateManger.getInstance().GameState = eGame_World_State.winDelayTime;
                    }
                    break;
                //等待一定玩家分数结算
                case STATE_SCORE_DELAY://获取分数并跳转到 victory界面
                    // Counts down from _scoreTime, three seconds.
                    _scoreTimeCount -= Time.deltaTime;
                    if (_scoreTimeCount <= 0)
                    {
                        _state = STATE_OUT_SCENE;
                        // The same counter is reused for OUT_SCENE, giving 3.5 seconds for the
                        // planes to leave.
                        _scoreTimeCount = 3.5f;
                        //获取玩家分数，跳转界面
                        StateManger.getInstance().GameState = eGame_World_State.win;
                        GameUpdate.getInstance.changeWinOverState();
                        resetHeroAnimationNormal();
                        isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
                        if (isOnePlayer)
                        {
                            playerOnePlane = BJGameTools.getInstance().getPlayerOne();
                            openOutSceneEffect(playerOnePlane, 0);
                        }
                        else
                        {
                            playerOnePlane = BJGameTools.getInstance().getPlayerOne();
                            playerTwoPlane = BJGameTools.getInstance().getPlayerTwo();
                            openOutSceneEffect(playerOnePlane, 0);
                            // The second plane starts its exit half a second after the first.
                            openOutSceneEffect(playerTwoPlane, 0.5f);
                        }
                        if (_mapScrollChangeOutScene)
                        {
                            _mapScrollChangeOutScene.SetActive(true);
                        }

                    }
                    break;
                case STATE_OUT_SCENE:
                    _scoreTimeCount -= Time.deltaTime;
                    if (_scoreTimeCount <= 0)
                    {
                        VictoryPage.getInstacne.setP1ScoreValue(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerOne));
                        VictoryPage.getInstacne.setP2ScoreValue(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerTwo));
                        // Clears the bullet flag before the victory page opens.
                        GameUpdate.getInstance.setClearEnemyBullet(false);
                        _state = STATE_READY;
                        // Resetting _state and clearing isBegin lets the next StartEffect run the
                        // whole sequence again.
                        isBegin = false;
                        int levelIndex = GameMapManager.getInstance().GetCurrentLevelIndex();
                        string gameLevel = StateManger.getInstance().getGameLevelDataToString();
                        BXStatisticsManage.getInstance().FinishLevel(gameLevel);
                        // The stored level goes up by one after the finish is reported; finishing
                        // level 4 stores 5.
                        levelIndex += 1;
                        VictoryPage.getInstacne.openPage();
                        GameMapManager.getInstance().SetCurrentLevelIndex(levelIndex);

                    }
                    break;
            }
        }
    }

    private void openOutSceneEffect(GameObject heroObj,float delayTime)
    {
        // A missing plane or a missing HeroOneControl is skipped without error.
        if (heroObj == null)
        {
            return;
        }
        HeroOneControl controller = heroObj.GetComponent<HeroOneControl>();
        if (controller)
        {
            controller.openOutScenenEffect(delayTime);
        }
    }

    /**
     * 英雄恢复状态至普通状态
     * **/
    private void resetHeroAnimationNormal()
    {
        //跟根角色状态改变相应的动画状态
        isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
        // The planes are looked up again each time, since either may have been created or removed
        // since the last lookup.
        if (isOnePlayer)
        {
            playerOnePlane = BJGameTools.getInstance().getPlayerOne();
            if (playerOnePlane)
            {
                // Assumes the plane carries a PlayerOneController, because GetComponent returns
                // null otherwise and the next call throws.
                PlayerOneController controller = playerOnePlane.GetComponent<PlayerOneController>();
                controller.ChangePlanDirection(eDirectionState.normal);
            }
        }
        else
        {
            playerOnePlane = BJGameTools.getInstance().getPlayerOne();
            playerTwoPlane = BJGameTools.getInstance().getPlayerTwo();
            if (playerOnePlane)
            {
                PlayerOneController controller = playerOnePlane.GetComponent<PlayerOneController>();
                controller.ChangePlanDirection(eDirectionState.normal);
            }
            if (playerTwoPlane)
            {
                PlayerTwoController controller = playerTwoPlane.GetComponent<PlayerTwoController>();
                controller.ChangePlanDirection(eDirectionState.normal);
            }
        }
    }

    private void saveGameData()
    {
        //根据当前关卡记录解锁关卡记录，保存数据
        int currentIndex = GameMapManager.getInstance().GetCurrentLevelIndex();
        // Marks the current level as cleared under the key "level" plus its index, such as
        // "level3".
        PlayerPrefs.SetInt("level" + currentIndex, 1);
        // Clearing the last level unlocks the next difficulty: easy sets DifficultyModeNormall,
        // normall sets DifficultyModeHard and hard sets DifficultyModeAll.
        if (currentIndex >= GameMapManager.getInstance().getLevelMax())
        {
            eDifficultyModeState currentDifficult = StateManger.getInstance().getDifficultyModeState();
            if (currentDifficult == eDifficultyModeState.easy)
            {
                PlayerPrefs.SetInt("DifficultyModeNormall", 1);
            }
            else if (currentDifficult == eDifficultyModeState.normall)
            {
                PlayerPrefs.SetInt("DifficultyModeHard", 1);
            }
            else if (currentDifficult == eDifficultyModeState.hard)
            {
                PlayerPrefs.SetInt("DifficultyModeAll", 1);
            }
        }
    }
}
