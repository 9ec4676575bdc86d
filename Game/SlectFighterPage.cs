/*
 * Runs the fighter-selection screen: player 1 browses planes, player 2 can join and pick one, and
 * the game is launched once everyone present is ready. Each frame Update reads the joystick
 * through inputDeviceControl. That method steps each player's index through that player's list of
 * selectable planes and shows the result with displayPlayerPlane. While player 2 is in, a player's
 * list is rebuilt on each step to leave out the plane the other player is showing. Pressing enter
 * on an unlocked plane marks that player ready, and once everyone present is ready, readyToEnter
 * locks input and plays a closing animation. The attackOver event from that skeleton writes the
 * choices into the game state and switches to the game.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class SlectFighterPage : MonoBehaviour
{
    public SkeletonAnimation RunAroundAnimation;
    public PlaneMode[] P1PlaneAnim;
    public PlaneMode[] P2PlaneAnim;
    /// <summary>
    /// Per-player lists of the planes that can be selected; player1Index and player2Index are
    /// positions in these lists, not in the arrays. While player 2 is in, getP1Array and getP2Array
    /// drop the other player's plane from them.
    /// </summary>
    private List<PlaneMode> P1PlaneAnimClone;
    private List<PlaneMode> P2PlaneAnimClone;
    public SkeletonAnimation P1PlayerAnimation;
    public SkeletonAnimation P2PlayerAnimation;
    public UISprite WaitingForP2Sprite;
    public UISprite P1ReadySprite;
    public UISprite P2ReadySprite;
    /// <summary>
    /// Head animation names by plane ID, read by getAnimationName; plane 4 reuses the plane 2
    /// value.
    /// </summary>
    private string Person1 = "player_big_head01";
    private string Person2 = "player_big_head02";
    private string Person3 = "player_big_head03";
    private string Person4 = "player_big_head02";

    /// <summary>
    /// Ready sprite names by plane ID, read by getP1ReadyImageName and getP2ReadyImageName.
    /// </summary>
    private string P1ReadyName1 = "ZhunBeiWanBi101";
    private string P1ReadyName2 = "ZhunBeiWanBi102";
    private string P1ReadyName3 = "ZhunBeiWanBi103";
    private string P1ReadyName4 = "ZhunBeiWanBi102";
    private string P2ReadyName1 = "ZhunBeiWanBi201";
    private string P2ReadyName2 = "ZhunBeiWanBi101202";
    private string P2ReadyName3 = "ZhunBeiWanBi101203";
    private string P2ReadyName4 = "ZhunBeiWanBi101202";

    /// <summary>
    /// Plane IDs last shown for each player, written by displayPlayerPlane. They drive the lock
    /// check, the ready sprite, the audio clip and the IDs saved for the game.
    /// </summary>
    private int curSelectedIDP1 = 1;
    private int curSelectedIDP2 = 1;
    private int player1Index;
    private int player2Index;
    /// <summary>
    /// True once player 2 has joined; it lowers the highest selectable index and turns on the
    /// exclusion of the other player's plane.
    /// </summary>
    private bool isP2in = false;
    private bool isP1Ready;
    private bool isP2Ready;
    /// <summary>
    /// Set by readyToEnter so no more selection input is read while the closing animation plays.
    /// </summary>
    private bool isLocked;
    private int currentLevelMax;
    public AudioClip _onePlane;
    public AudioClip _twoPlane;
    public AudioClip _threePlane;

    public UISprite P1NameSprite;
    public UISprite P2NameSprite;

    private string playerName01 = "playerName01";
    private string playerName02 = "playerName02";
    private string playerName03 = "playerName03";


    private void Awake()
    {
        // Cleared for this page; initGameData sets it again from the final player count just
        // before the game starts.
        BXJoystickBinding.playerOnlyOne = false;
    }

    void Start()
    {
        // Event waits for attackOver from this skeleton, and that event is what leaves the page.
        RunAroundAnimation.state.Event += Event;
        P1PlaneAnimClone = new List<PlaneMode>();
        P2PlaneAnimClone = new List<PlaneMode>();
        // initData must run first, because it fills the lists that initPage indexes when it shows
        // player 1's first plane.
        initData();
        initPage();

    }
    void Update()
    {
        // While the global plane lock flag is set, no input is read at all.
        if (GlobalData.isLockSePlane)
        {
            return;
        }
        if(!isLocked)
             inputDeviceControl();
    }

    private void initPage()
    {
        // Loops until readyToEnter replaces it with the one-shot animation02.
        RunAroundAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation01", true);
        P1PlayerAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "player_big_head01", false);
        P2PlayerAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "player_big_head02", false);
        showP1();
        hideP2();
        hideP1ReadySprite();
        hideP2ReadySprite();
        // Player 2 is hidden at this point, so only player 1's plane at index 0 is shown.
        displayP1P2();
        GlobalData.isTwoPlayers = false;
        int maxLevel = GameMapManager.getInstance().getCurrentLevelMax();
        currentLevelMax = maxLevel - 1;
        playSelectPlaneAudio();
    }

    /// <summary>
    /// Stopping before Play makes each change restart the clip from its beginning; nothing plays
    /// when audio is turned off.
    /// </summary>
    private void playSelectPlaneAudio() 
    {
        if (!StateManger.getInstance().isAudioOpen()) 
        {
            return;
        }

        audio.Stop();
        // The clip follows the plane shown for P1; only planes 1 to 3 choose a clip, any other
        // plane replays the previous clip.
        if (curSelectedIDP1 == 1)
        {
            audio.clip = _onePlane;
        }

        if (curSelectedIDP1 == 2)
        {
            audio.clip = _twoPlane;
        }

        if (curSelectedIDP1 == 3)
        {
            audio.clip = _threePlane;
        }

        audio.Play();
    }

    /// <summary>
    /// Player 2's plane is shown only after player 2 has joined.
    /// </summary>
    private void displayP1P2()
    {
        displayPlayerPlane(0, player1Index);
        if (isP2in) {
            displayPlayerPlane(1, player2Index);
        }
    }

    private void initData()
    {
        GlobalData.isTwoPlayers = false;
        player1Index = 0;
        player2Index = 0;
        isP2in = false;
        isLocked = false;
        resumeP1();
        resumeP2();
    }

    private void resumeP1()
    {
        P1PlaneAnimClone.Clear();

        // Every plane is hidden and added back in array order, so list position i holds
        // P1PlaneAnim[i] again until something is removed.
        for (int i = 0; i < P1PlaneAnim.Length; i++)
        {
            P1PlaneAnim[i].gameObject.SetActive(false);
            P1PlaneAnimClone.Add(P1PlaneAnim[i]);
        }
    }

    private void resumeP2()
    {
        P2PlaneAnimClone.Clear();

        for (int i = 0; i < P2PlaneAnim.Length; i++)
        {
            P2PlaneAnim[i].gameObject.SetActive(false);
            P2PlaneAnimClone.Add(P2PlaneAnim[i]);
        }

    }

    private void showP1()
    {
    }

    /// <summary>
    /// Joining sets the two-player flags, hides the waiting prompt and builds player 2's list
    /// without player 1's current plane, starting at player2Index.
    /// </summary>
    private void showP2()
    {
        isP2in = true;
        GlobalData.isTwoPlayers = true;
        WaitingForP2Sprite.gameObject.SetActive(false);
        getP2Array();
    }

    /// <summary>
    /// Rebuilds player 1's list without player 2's plane, using that plane's ID minus one as an
    /// array index, so IDs are taken as 1-based and in array order. Example: with planes 1, 2 and 3
    /// and player 2 on ID 2, P1PlaneAnim[1] is dropped and the list becomes 1, 3, so player1Index 1
    /// now shows plane 3. While player 2 is absent, nothing changes.
    /// </summary>
    private void getP1Array()
    {
        if (isP2in)
        {
            resumeP1();

            int temp = P2PlaneAnimClone[player2Index].ID;

            P1PlaneAnimClone.Remove(P1PlaneAnim[temp - 1]);

            displayPlayerPlane(0, player1Index);
        }
    }

    /// <summary>
    /// Works the same way for player 2, leaving out the plane player 1 is showing.
    /// </summary>
    private void getP2Array()
    {
        if (isP2in)
        {
            resumeP2();

            int temp = P1PlaneAnimClone[player1Index].ID;

            P2PlaneAnimClone.Remove(P2PlaneAnim[temp - 1]);
            displayPlayerPlane(1, player2Index);
        }
    }


    private void hideP1ReadySprite()
    {
        P1ReadySprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Alone, one ready press starts the game at once. With player 2 in, the game starts on the
    /// second of the two ready presses, whichever player makes it, and the mode is recorded for
    /// rankings.
    /// </summary>
    private void showP1ReadySprite()
    {
        isP1Ready = true;
        P1ReadySprite.spriteName = getP1ReadyImageName(curSelectedIDP1);
        P1ReadySprite.gameObject.SetActive(true);
        if (isP2in)
        {
            if (isP1Ready && isP2Ready)
            {
                readyToEnter();
                RankDataSaveManager.getInstance().setIsTwoPlayerMode(true);
            }
        }
        else 
        {
            readyToEnter();
            RankDataSaveManager.getInstance().setIsTwoPlayerMode(false);
        }
    }

    private void hideP2ReadySprite()
    {
        P2ReadySprite.gameObject.SetActive(false);
    }

    private void showP2ReadySprite()
    {
        isP2Ready = true;
        P2ReadySprite.spriteName = getP2ReadyImageName(curSelectedIDP2);
        P2ReadySprite.gameObject.SetActive(true);
        if (isP1Ready && isP2Ready)
        {
            readyToEnter();
            RankDataSaveManager.getInstance().setIsTwoPlayerMode(true);
        }
    }

    /// <summary>
    /// Only the flag and the visuals are reset; player 2's list and index are left as they are.
    /// </summary>
    private void hideP2()
    {
        isP2in = false;
        WaitingForP2Sprite.gameObject.SetActive(true);
        P2PlayerAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the joystick once per frame. Left and right are read only while that player is not
    /// ready, and they wrap: left from index 0 goes to getSelectCount(), and right from that
    /// maximum goes to 0. The old plane is hidden before the index moves, because hidePlayerPlane
    /// finds it by its current list position.
    /// </summary>
    private void inputDeviceControl()
    {
        if (!isP1Ready)
        {
            if (GlobalJoystick.GetInstance().isHandSetLeftP1())
            {
                if (player1Index <= 0)
                {
                    hidePlayerPlane(0, player1Index);
                    player1Index = getSelectCount();
                    // With player 2 in, the rebuild hides every plane first, so only the entry
                    // shown next stays visible.
                    getP1Array();
                    displayPlayerPlane(0, player1Index);
                }
                else
                {
                    hidePlayerPlane(0, player1Index);
                    player1Index--;
                    getP1Array();
                    displayPlayerPlane(0, player1Index);
                }
                playSelectPlaneAudio();
            }
            if (GlobalJoystick.GetInstance().isHandSetRightP1())
            {
                if (player1Index >= getSelectCount())
                {
                    hidePlayerPlane(0, player1Index);
                    player1Index = 0;
                    getP1Array();
                    displayPlayerPlane(0, player1Index);
                }
                else
                {
                    hidePlayerPlane(0, player1Index);
                    player1Index++;
                    getP1Array();
                    displayPlayerPlane(0, player1Index);
                }
                playSelectPlaneAudio();
            }
        }
        // Enter is read even when player 1 is already ready. A locked plane opens the lock dialog
        // in the free version or the purchase page otherwise, then returns, which also skips
        // player 2's input and the back key for this frame.
        if (GlobalJoystick.GetInstance().isHandSetENTERP1())
        {
           
            if (checkLockPlane(curSelectedIDP1))
            {
                Debug.Log("未解锁第三架飞机!");
                if (StateManger.isFreeVersions)
                {
                    LockDialogPage.getInstacne.playPassNORMAL();
                }
                else 
                {
                    PayTwoItemPage.getInstacne.openPage();
                }

                return;
            }
            showP1ReadySprite();
        }
        // Player 2's left is ignored until player 2 joins, while right either steps through planes
        // or, before joining, makes player 2 join.
        if (!isP2Ready)
        {
            if (GlobalJoystick.GetInstance().isHandSetLeftP2() && isP2in)
            {
                if (player2Index <= 0)
                {
                    hidePlayerPlane(1, player2Index);
                    player2Index = getSelectCount();
                    getP2Array();
                    displayPlayerPlane(1, player2Index);
                }
                else
                {
                    hidePlayerPlane(1, player2Index);
                    player2Index--;
                    getP2Array();
                    displayPlayerPlane(1, player2Index);
                }
            }
            if (GlobalJoystick.GetInstance().isHandSetRightP2())
            {
                if (isP2in)
                {
                    if (player2Index >= getSelectCount())
                    {
                        hidePlayerPlane(1, player2Index);
                        player2Index = 0;
                        getP2Array();
                        displayPlayerPlane(1, player2Index);
                    }
                    else
                    {
                        hidePlayerPlane(1, player2Index);
                        player2Index++;
                        getP2Array();
                        displayPlayerPlane(1, player2Index);
                    }
                }
                else
                {
                    showP2();
                }
            }
        }
        // Before joining, enter makes player 2 join; after that it runs the same lock check as
        // player 1 before marking player 2 ready.
        if (GlobalJoystick.GetInstance().isHandSetENTERP2())
        {
            if (isP2in)
            {

                if (checkLockPlane(curSelectedIDP2))
                {
                    Debug.Log("未解锁第三架飞机!");
                    if (StateManger.isFreeVersions)
                    {
                        LockDialogPage.getInstacne.playPassNORMAL();
                    }
                    else 
                    {
                        PayTwoItemPage.getInstacne.openPage();
                    }

                    return;
                }
                GlobalData.isTwoPlayers = true;
                showP2ReadySprite();
            }
            else
            {
                showP2();
            }
        }
        // Back requests the main UI scene and records which page to show: the difficulty page
        // outside boss mode, the main menu in boss mode.
        if (GlobalJoystick.GetInstance().isHandSetBACK()) {
            Application.LoadLevel("GameUI_Main_ZW");
            
            //添加返回主菜单上一级返回为难度选择

            if (StateManger.getInstance().GetGameMode() != eGameMode.boss)
            {
                GlobalData.pageINdex = PageIndexEnum.DifficultyPage;
            }
            else
            {
                GlobalData.pageINdex = PageIndexEnum.Main_Menu_Page;
            }
            
        }
    }

    /// <summary>
    /// Shows the plane at a list position for player 0 or 1 and updates everything tied to its ID:
    /// the remembered ID, the head animation and the name sprite. Player 2's head object is
    /// switched on here because hideP2 turns it off.
    /// </summary>
    private void displayPlayerPlane(int playerMode , int index)
    {

        if (playerMode == 0)
        {
            P1PlaneAnimClone[index].gameObject.SetActive(true);
            curSelectedIDP1 = P1PlaneAnimClone[index].ID;
            P1PlayerAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, getAnimationName(P1PlaneAnimClone[index].ID), false);
          
            P1NameSprite.spriteName = getNameStr(P1PlaneAnimClone[index].ID);

        }

        if (playerMode == 1)
        {
            P2PlayerAnimation.gameObject.SetActive(true);
            P2PlaneAnimClone[index].gameObject.SetActive(true);
            curSelectedIDP2 = P2PlaneAnimClone[index].ID;
            P2PlayerAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, getAnimationName(P2PlaneAnimClone[index].ID), false);
            
            P2NameSprite.spriteName = getNameStr(P2PlaneAnimClone[index].ID);
        }
    }

    /// <summary>
    /// Input stays off for the rest of this page; leaving now depends on the attackOver event
    /// handled by Event.
    /// </summary>
    private void readyToEnter()
    {
        isLocked = true;
        RunAroundAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation02", false);
    }

    /// <summary>
    /// Returns null for IDs outside 1 to 4.
    /// </summary>
    public string getAnimationName(int id) { 
        switch(id)
        {
            case 1:
            return Person1;
            case 2:
            return Person2;
            case 3:
            return Person3;
            case 4:
            return Person4;

        }
        return null;
    }

    /// <summary>
    /// Covers IDs 1 to 3 only, so ID 4 gets null.
    /// </summary>
    public string getNameStr(int id) { 
        switch(id)
        {
            case 1:
            return playerName01;
            case 2:
            return playerName02;
            case 3:
            return playerName03;

        }
        return null;
    }

    private void hidePlayerPlane(int playerMode , int index)
    {
        if (playerMode == 0)
        {
            P1PlaneAnimClone[index].gameObject.SetActive(false);
        }

        if (playerMode == 1)
        {
            P2PlaneAnimClone[index].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the highest valid index, not a count. With 3 planes, player 1 alone uses indices 0
    /// to 2, so the result is 2; with player 2 in, one plane is removed from the list, so the
    /// result is 1.
    /// </summary>
    private int getSelectCount()
    {
        if (isP2in)
        {
            return P1PlaneAnim.Length - 2;
        }
        else
        {
            return P1PlaneAnim.Length - 1;
        }
    }

    /// <summary>
    /// On attackOver the chosen planes and fresh run data are written, an object named MainAudio is
    /// destroyed if it exists, and the game scene is requested.
    /// </summary>
    public void Event(object sender, Spine.EventTriggeredArgs e)
    {
        if (e.Event.String == "attackOver")
        {
            initGameData();
            GameObject musicPlay = GameObject.Find("MainAudio");
            if (musicPlay)
            {
                Object.Destroy(musicPlay);
            }
            LoadManger.getInstance().changeToGame();

        }
    }
    /// <summary>
    /// Prepares state for a new run. The player count comes from whether player 2 joined, and
    /// player 2's plane ID is written even in one-player mode. Lives (LifeMaxNum - 1) and full
    /// breakers are set after the init calls, for player two only in two-player runs. The run
    /// starts at level index 1 with launcher levels at 0 and normal wing planes.
    /// </summary>
    private void initGameData()
    {

        StateManger.getInstance().SetIsOnePlayer(!isP2in);
        StateManger.getInstance().SetPlayerOnePlaneId(curSelectedIDP1);
        StateManger.getInstance().SetPlayerTwoPlaneId(curSelectedIDP2);
        StateManger.getInstance().InitCurrentPlayerItemData();
        GameScoreManager.getInstance().InitCurrentEatPropData();
        GameScoreManager.getInstance().InitCurrentPlayerScoreData();
        bool isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
        StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).lifeNum = StateManger.LifeMaxNum - 1;
        StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum = StateManger.BreakerMaxNum;
        // Single-player binding unless two players, matching the one-player flag written above.
        BXJoystickBinding.playerOnlyOne = true;
        if (!isOnePlayer)
        {
            BXJoystickBinding.playerOnlyOne = false;
            StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).lifeNum = StateManger.LifeMaxNum - 1;
            StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum = StateManger.BreakerMaxNum;

        }

        GameMapManager.getInstance().SetCurrentLevelIndex(1);
        StateManger.getInstance().PlayOneLauncherLevel = 0;
        StateManger.getInstance().PlayTwoLauncherLevel = 0;
        StateManger.getInstance().HeroOneWinPlaneType = ePropWingPlaneType.normal;
        StateManger.getInstance().HeroTwoWinPlaneType = ePropWingPlaneType.normal;

    }


    /// <summary>
    /// Returns null for IDs outside 1 to 4; getP2ReadyImageName below does the same.
    /// </summary>
    private string getP1ReadyImageName(int id) {
        switch(id)
        {
            case 1:
                return P1ReadyName1;
            case 2:
                return P1ReadyName2;
            case 3:
                return P1ReadyName3;
            case 4:
                return P1ReadyName4;


        }
        return null;
    }
    private string getP2ReadyImageName(int id) {
        switch(id)
        {
            case 1:
                return P2ReadyName1;
            case 2:
                return P2ReadyName2;
            case 3:
                return P2ReadyName3;
            case 4:
                return P2ReadyName4;


        }
        return null;
    }

    /// <summary>
    /// Only plane 3 can be locked. It is locked when hero 3 is not unlocked and hard mode is not
    /// open; either one frees it. Example: hero 3 still locked but hard mode open gives false.
    /// </summary>
    private bool checkLockPlane(int selectPlayer) {
        if (UserItemManage.getInstance().getIsUnLockHero03()) 
        {
            if (selectPlayer == 3) 
            {
                return false;
            }
        }

        if (!GameMapManager.isHardModeOpen())
        {
            if (selectPlayer == 3)
            {
                return true;
            }
        }

        return false;
    }
}
