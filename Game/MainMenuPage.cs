/*
 * Runs the main menu: seven mode entries, five shown at a time in fixed slots, moved with joystick
 * up and down and confirmed with enter. fouceLevel is the 1-based index of the focused entry,
 * keyboardFouce the 1-based on-screen slot, and their difference is how many entries are scrolled
 * off the top. pageInit resets both to 1, rebuilds the visible list and decides from the map
 * manager whether boss mode (entry index 1) is unlocked. Enter routes to another page by
 * fouceLevel.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 
/// 主菜单界面， 组合游戏模式选择界面
/// 
/// 用于玩家进行选择游戏模式
/// </summary>
public class MainMenuPage : PageBase
{   
    /// <summary>
    /// All menu entries in display order; the code indexes entries 0 to 6 and treats index 1 as the
    /// boss mode entry.
    /// </summary>
    public MenuUIMode[]  myMenuUIMode;

    /// <summary>
    /// updateUIPos puts the i-th visible entry at the i-th slot, so there must be at least as many
    /// slots as visible entries.
    /// </summary>
    public Transform[] needMenuUIModePos;

    /// <summary>
    /// Entries currently on screen, rebuilt from myMenuUIMode on each update; showUI and hideUI
    /// index it by slot.
    /// </summary>
    private List<MenuUIMode> needMenuUIMode = new List<MenuUIMode>();

    private int fouceLevel = 1;

    private int keyboardFouce = 1;

    private bool isLocked = false;

    private bool bossModeLocked = true;

    private int currentLevelMax;

    #region 声音脚本对象
    private GameObject SureAudioGameObject = null;
    private GameObject SwitchModeAudioGameObject = null;
    private AudioControl SureAudio = null;
    private AudioControl SwitchModeAudio = null;
    #endregion

    // Use this for initialization
    void Awake()
    {
        
    }

    void Start()
    {
        //查找声音脚本对象
        SureAudioGameObject = GameObject.Find("SureAudio");
        // Both audio objects are found by name and must exist in the scene when Start runs;
        // GameObject.Find returns null otherwise.
        SureAudio = SureAudioGameObject.GetComponent<AudioControl>();
        SwitchModeAudioGameObject = GameObject.Find("SwitchModeAudio");
        SwitchModeAudio = SwitchModeAudioGameObject.GetComponent<AudioControl>();
    }


    public override void pageInit ()
    {
        // initNeedArray runs before initBossModeLock, so it styles the boss entry with the
        // previous bossModeLocked value (true on first open); initBossMode then applies the
        // current one.
        initNeedArray ();

        clearDate ();

        updateUI(UpdateDirectionEnum.NORMAL, fouceLevel, keyboardFouce);

        showUI(keyboardFouce);

        isLocked = false;

        int currentLevelMaxArrayLength=GameMapManager.getInstance().getCurrentLevelMax();
        // The manager value is treated as a count, so subtracting one gives the highest reached
        // level index.
        currentLevelMax=currentLevelMaxArrayLength-1;

        initBossModeLock();
    }

	// Update is called once per frame
	void Update ()
    {
        if (isLocked)
        {

        }
        else
        {
            inputDeviceControl();
        }
      


    }

    void initBossModeLock()
    {

        // Example: with getLevelMax() 6, a reached count of 6 gives 5, and 5 < 5 is false, so boss
        // mode unlocks; a count of 5 gives 4 and stays locked.
        if (currentLevelMax < GameMapManager.getInstance().getLevelMax() - 1)
        {
            bossModeLocked = true;
        }
        else
        {
            bossModeLocked = false;
        }

        initBossMode(bossModeLocked);
      

     

    }

    void initBossMode(bool bossModeLocked)
    {
        if (bossModeLocked)
        {
            // Index 1 of the visible list is the boss entry only while the list starts at the
            // first entry, as it does right after the NORMAL update in pageInit.
            this.needMenuUIMode[1].hideLockState();
        }
        else
        {
            this.needMenuUIMode[1].hideUNLockState();
        }
    } 

    void clearDate()
    {
        fouceLevel = 1;

        keyboardFouce = 1;
    }


    void inputDeviceControl()
    {
        if (GlobalJoystick.GetInstance().isHandSetUP())
        {
            keyUp();
        }

        if (GlobalJoystick.GetInstance().isHandSetDOWN())
        {
            keyDown();
        }

        if (GlobalJoystick.GetInstance().isHandSetBACK())
        {
            keyBACK();
        }

        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            keyENTER();
        }
    }

    void keyUp()
    {

        // Keeps focus within entries 1 to 5; moving up from entry 1 does nothing and plays no
        // sound.
        if (fouceLevel <= 1 || fouceLevel > 5)
        {
            return;
        }

         //播放播放切换模式声音
        SwitchModeAudio.Play();

        // Hiding comes before the decrement so hideUI's boss check sees the entry being left,
        // while showUI after the change sees the new one.
        hideUI(keyboardFouce);

        fouceLevel--;

        // At the top slot the list scrolls instead of the highlight moving; otherwise the
        // highlight moves up a slot and the list stays.
        if (keyboardFouce <= 1)
        {
            updateUI(UpdateDirectionEnum.UpdateUP, fouceLevel, keyboardFouce);
        }
        else
        {
            keyboardFouce--;
        }

        showUI(keyboardFouce);

    }


    void keyDown()
    {
        if (fouceLevel >= 5 || fouceLevel < 1)
        {
            return;
        }

        //播放播放切换模式声音
        SwitchModeAudio.Play();

        hideUI(keyboardFouce);

        fouceLevel++;

        // In the last slot the list scrolls down; otherwise the highlight moves down a slot.
        if (keyboardFouce >= 5)
        {
            updateUI(UpdateDirectionEnum.UpdateDOWN, fouceLevel, keyboardFouce);
        }
        else
        {
            keyboardFouce++;
        }

        showUI(keyboardFouce);



    }

    void keyBACK()
    {
        GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Cover_Page);
        //播放确定声音
        SureAudio.Play();
    }

    void keyENTER()
    {
        isLocked = true;

        //播放确定声音
        SureAudio.Play();
        toPage();
    }


    void toPage()
    {

        switch (fouceLevel)
        {
            case 1:

                StateManger.getInstance().SetGameMode(eGameMode.normal);

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.DifficultyPage);
                break;
            case 2:


                // Same unlock test as initBossModeLock; when it fails the unlock dialog is shown
                // and input is re-enabled so another entry can be picked.
                if (currentLevelMax < GameMapManager.getInstance().getLevelMax() - 1)
                {
                    Debug.Log("Boss模式未开启，必须过完全部关卡!");


                    LockDialogPage.getInstacne.playPassEASY();

                    isLocked = false;
                    return;
                }
                 StateManger.getInstance().SetGameMode(eGameMode.boss);

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.DifficultyPage);

                break;
            case 3:

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.BMG_Page);
                break;

            case 4:
                // Rank and settings are singleton pages rather than scene pages, so the current
                // scene page is closed before opening them in menu mode.
                GameSceneManager.GetInstance().getGameScene().closePage();

                RankPage.getInstacne.openPageInMenu();

                break;
            case 5:
                GameSceneManager.GetInstance().getGameScene().closePage();

                PauseSetPage.getInstacne.openPageInMnue();
                break;

            case 6:

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.HELP_Page);
                break;
            case 7:

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.ABOUT_Page);
                break;
        }


        Debug.Log("选择的是第" + fouceLevel + "模式");
    }


    void updateUI(UpdateDirectionEnum _Dir, int _curIndex,int _keyboardFouce)
    {
        updateNeedArray(_Dir, _curIndex,_keyboardFouce);

        updateUIPos();

    }


    void initNeedArray()
    {
        
        needMenuUIMode.Clear();

        for (int i = 0; i < myMenuUIMode.Length; i++)
        {
            myMenuUIMode[i].gameObject.SetActive(true);

            if (i == 1)
            {
                if (bossModeLocked)
                {
                    myMenuUIMode[i].hideLockState();
                }
                else
                {
                    myMenuUIMode[i].hideState();
                }
            }
            else
            {
                myMenuUIMode[i].hideState();
            }

            needMenuUIMode.Add(myMenuUIMode[i]);
        }

    }

    void updateNeedArray(UpdateDirectionEnum _Dir, int _curIndex,int _keyboardFouce)
    {
        // Every call starts from all seven entries and then removes the two that fall outside the
        // five-slot window.
        initNeedArray();

        if (_Dir == UpdateDirectionEnum.NORMAL)
        {
            this.myMenuUIMode[5].gameObject.SetActive(false);
            this.myMenuUIMode[6].gameObject.SetActive(false);

            //排序list
           
            needMenuUIMode.Remove(this.myMenuUIMode[5]);
            needMenuUIMode.Remove(this.myMenuUIMode[6]);

        }

        if (_Dir == UpdateDirectionEnum.UpdateUP)
        {
            //   如果是从大的开始排序，这里应该是减去。
            int _costNum = this.fouceLevel - _keyboardFouce;
            // Example: fouceLevel 2 in slot 1 gives 1, removing entries 0 and 6 so entries 1 to 5
            // fill the slots; 0 shows entries 0 to 4, and any other offset removes nothing.
            switch (_costNum)
            {
                case 0:
                    this.myMenuUIMode[5].gameObject.SetActive(false);
                    this.myMenuUIMode[6].gameObject.SetActive(false);

                   
                    needMenuUIMode.Remove(this.myMenuUIMode[5]);
                    needMenuUIMode.Remove(this.myMenuUIMode[6]);
                    break;
                case 1:
                    this.myMenuUIMode[0].gameObject.SetActive(false);
                    this.myMenuUIMode[6].gameObject.SetActive(false);

                   
                    needMenuUIMode.Remove(this.myMenuUIMode[0]);
                    needMenuUIMode.Remove(this.myMenuUIMode[6]);
                    break;
            }
            

        }

        if (_Dir == UpdateDirectionEnum.UpdateDOWN)
        {
            int _costNum = this.fouceLevel - _keyboardFouce;

            // Offset 1 shows entries 1 to 5 and offset 2 shows entries 2 to 6; other offsets leave
            // all seven entries in the list.
            switch (_costNum)
            {
                case 1:
                    this.myMenuUIMode[0].gameObject.SetActive(false);
                    this.myMenuUIMode[6].gameObject.SetActive(false);
                   
                    needMenuUIMode.Remove(this.myMenuUIMode[0]);
                    needMenuUIMode.Remove(this.myMenuUIMode[6]);
                    break;
                case 2:
                    this.myMenuUIMode[0].gameObject.SetActive(false);
                    this.myMenuUIMode[1].gameObject.SetActive(false);

                   
                    needMenuUIMode.Remove(this.myMenuUIMode[0]);
                    needMenuUIMode.Remove(this.myMenuUIMode[1]);
                    break;
            }

        }

    }


    void updateUIPos()
    {

        for (int i = 0; i < needMenuUIMode.Count; i++)
        {

            needMenuUIMode[i].gameObject.transform.position = needMenuUIModePos[i].position; 
        } 
    }


    void removeNeedArray(int _curIndex)
    {
        needMenuUIMode.Remove(this.myMenuUIMode[_curIndex]);

    }


    void showUI(int _fouceLevel)
    {
        // Converts the 1-based slot to a list index, while the lock styling follows fouceLevel,
        // since focused entry 2 is boss mode.
        int index = _fouceLevel - 1;
        if (fouceLevel == 2)
        {
            if (this.bossModeLocked)
            {
                needMenuUIMode[index].showLockState();
            }
            else
            {
                needMenuUIMode[index].showUNLockState();
            }
        }
        else
        {
            this.needMenuUIMode[index].showState();
        }
    }

    void hideUI(int _fouceLevel)
    {
        int index = _fouceLevel - 1; 

        if (fouceLevel == 2)
        {
            if (this.bossModeLocked)
            {
                needMenuUIMode[index].hideLockState();
            }
            else
            {
                needMenuUIMode[index].hideUNLockState();
            }
        }
        else
        {
            this.needMenuUIMode[index].hideState();
        }
    }

}
