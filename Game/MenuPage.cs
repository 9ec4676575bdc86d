/*
 * Runs a scrolling game-mode menu. It shows a window of five slots (_pageButMode) over the full
 * button list (_allButUI), moves the cursor with joystick up and down, and acts on the selected
 * button's ID when enter is pressed. pageInit first reads the highest reached level to lock or
 * unlock the boss button. It then fills the window with the first buttons and places them on
 * screen. Scrolling past either edge drops the far button, wraps the cursor through seven items,
 * brings in the next button and repositions every slot. Enter sets _isLocked, which stops input
 * until pageInit runs again, except on the locked-boss path.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// 主菜单界面， 组合游戏模式选择界面
/// 
/// 用于玩家进行选择游戏模式
/// </summary>
public class MenuPage : PageBase
{
    /// <summary>
    /// Every mode button in order. Button i is given ID i+1, and the wrap code indexes this list as
    /// if it held seven buttons.
    /// </summary>
    public List<ButItemUIMode> _allButUI = new List<ButItemUIMode>();

    /// <summary>
    /// The visible window. Scrolling removes one entry and adds one, so its size stays the same.
    /// keyUp removes index 4, so the window must hold five buttons.
    /// </summary>
    public List<ButItemUIMode> _pageButMode = new List<ButItemUIMode>();

    /// <summary>
    /// Screen position for each window slot. updateUIPos moves slot i to _pageButUIPos[i], so this
    /// array needs at least as many entries as the window.
    /// </summary>
    public Transform[] _pageButUIPos;

    /// <summary>
    /// _itemIndex is the 1-based button under the cursor, 1 to 7 after wrapping; _pageIndex is the
    /// 1-based slot, 1 to 5.
    /// </summary>
    private int _itemIndex = 1;


    private int _pageIndex = 1;

    /// <summary>
    /// Sets the window size only in initPageArrayData. keyUp, keyDown and the slot range still use
    /// a fixed 5.
    /// </summary>
    private int _disNum = 5;

    /// <summary>
    /// While true, Update reads no input. keyEnter sets it, and pageInit and initPageData clear it.
    /// </summary>
    private bool _isLocked =false;

    private int currentLevelMax;



    #region 声音脚本对象
    private GameObject SureAudioGameObject = null;
    private GameObject SwitchModeAudioGameObject = null;
    private AudioControl SureAudio = null;
    private AudioControl SwitchModeAudio = null;
    #endregion

    // Use this for initialization
    void Start()
    {
        //查找声音脚本对象
        SureAudioGameObject = GameObject.Find("SureAudio");
        // Assumes objects named SureAudio and SwitchModeAudio exist. If one is missing, Find
        // returns null and GetComponent throws.
        SureAudio = SureAudioGameObject.GetComponent<AudioControl>();
        SwitchModeAudioGameObject = GameObject.Find("SwitchModeAudio");
        SwitchModeAudio = SwitchModeAudioGameObject.GetComponent<AudioControl>();
    }


    public override void pageInit()
    {
        _isLocked = false;


        int currentLevelMaxArrayLength = GameMapManager.getInstance().getCurrentLevelMax();
        // As in MainMenuPage, the count becomes the index of the highest reached level.
        currentLevelMax = currentLevelMaxArrayLength - 1;

        // Order matters: currentLevelMax must be set before initPageArrayData decides the boss
        // lock, and the window must be filled before initPage positions and highlights it.
        initPageData();

        initPageArrayData();

        initPage();
    }

    void initPageData()
    {
        _itemIndex = 1;

        _pageIndex = 1;

        _isLocked = false;
    }

    /// <summary>
    /// 对页面的数组进行赋值
    /// </summary>
    void initPageArrayData()
    {

        _pageButMode.Clear();

        for (int i = 0; i < _allButUI.Count; i++)
        {
            //根据游戏通关数据是否解锁boss模式
            switch (i)
            {
                case 1:
                    {
                        // Index 1 holds ID 2, the boss mode. Example: if getLevelMax() returns 10,
                        // the button unlocks only when currentLevelMax is 9, that is, when
                        // getCurrentLevelMax() returns 10.
                        if (currentLevelMax < GameMapManager.getInstance().getLevelMax() - 1)
                        {
                            _allButUI[i].setIsLocked(true);
                        }else
                        {
                            _allButUI[i].setIsLocked(false);
                        }
                       
                    }
                    break;

                default:
                    _allButUI[i].setIsLocked(false);
                    break;
            }

            // Only the first _disNum buttons enter the page list; the rest are hidden until
            // scrolled in.
            if (i>= _disNum)
            {
                _allButUI[i].disappearBut();
            }else
            {
                // After this Add the window holds i+1 buttons, so hideItem(i+1) reaches the button
                // just added.
                _pageButMode.Add(_allButUI[i]);

                //隐藏所有按钮
                hideItem(i+1);
            }


            //统一指定它们的ID
            _allButUI[i].setID(i + 1);
        }

    }


    void initPage()
    {
        updateUIPos();
        // After init the cursor is on item 1 in slot 1, so only that button is highlighted.
        showItem(_itemIndex);
    }

    // Update is called once per frame
    void Update()
    {

        if (!_isLocked)
        {
            inputDeviceControl();
        }


    }

    void inputDeviceControl()
    {
        // Each check is separate, so several actions can run in the same frame.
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
            keyBack();
        }

        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            keyEnter();
        }
    }

    void keyUp()
    {
        SwitchModeAudio.Play();

        // At the top slot the last visible button drops off and the previous one wraps in at the
        // front.
        if (_pageIndex <= 1)
        {
            hideItem(_pageIndex);     
            _pageButMode[4].disappearBut();
            _pageButMode.RemoveAt(4);

            // Decrementing before upCycle picks the button before the old first one. Example: item
            // 1 in slot 1 becomes 0, wraps to 7, and button 7 is inserted at the front. The slot
            // stays 1, so that button is highlighted.
            _itemIndex--;

            upCycle();
     
            showItem(_pageIndex);

            updateUIPos();
        }
        else
        {
            hideItem(_pageIndex);

            _pageIndex--;

            _itemIndex--;

            showItem(_pageIndex);
        }
    }

    void keyDown()
    {
        SwitchModeAudio.Play();

        // At the bottom slot the first visible button drops off and the next one wraps in at the
        // end.
        if (_pageIndex >= 5)
        {
            hideItem(_pageIndex);
            _pageButMode[0].disappearBut();
            _pageButMode.RemoveAt(0);

            // Example: item 5 in slot 5 becomes 6, and downCycle appends button 6. Removing index
            // 0 shifted the window, so showItem(5) highlights the newly added button.
            _itemIndex++;

            downCycle();

            showItem(_pageIndex);

            updateUIPos();
        }else
        {
            hideItem(_pageIndex);

            _pageIndex++;

            _itemIndex++;

            showItem(_pageIndex);
        }
       


    }

    void upCycle()
    {



        if (_itemIndex < 1)
        {
            // Wraps below 1 to the end; e.g. 0 becomes 7.
            _itemIndex = _itemIndex + (7);
        } 

        // The incoming button is made visible before it joins the window, because disappearBut hid
        // it earlier.
        _allButUI[_itemIndex - 1].showBut();
        _pageButMode.Insert(0, _allButUI[_itemIndex - 1]);

    }

    void downCycle()
    {

        
       

        if (_itemIndex > 7)
        {
            // Wraps above 7 to the start; e.g. 8 becomes 1.
            _itemIndex = _itemIndex - (7);
        }

        _allButUI[_itemIndex - 1].showBut();
        _pageButMode.Add(_allButUI[_itemIndex - 1]);

    }

    void keyBack()
    {
        GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Cover_Page);

        //播放确定声音
        SureAudio.Play();
    }

    void keyEnter()
    {
        //执行 锁定当前菜单
        SureAudio.Play();
        _isLocked = true;
        buttonAction();
    }



    void buttonAction()
    {
        // The action comes from the ID of the button in the current slot, not from _itemIndex. ID
        // 0 is handled the same way as 7.
        switch (_pageButMode[_pageIndex - 1].getID())
        {
            case 1:
                StateManger.getInstance().setDifficultyModeState(eDifficultyModeState.easy);
                StateManger.getInstance().SetGameMode(eGameMode.normal);

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.DifficultyPage);
                break;
            case 2:
                //判断是否解锁
                if (currentLevelMax < GameMapManager.getInstance().getLevelMax() - 1)
                {
                    Debug.Log("Boss模式未开启，必须过完全部关卡!"); 
                    LockDialogPage.getInstacne.playPassEASY();
                    // Clears the lock only on this path so the menu still takes input while the
                    // notice plays.
                    _isLocked = false;
                    break;
                }
                StateManger.getInstance().setDifficultyModeState(eDifficultyModeState.easy);
                StateManger.getInstance().SetGameMode(eGameMode.boss);

                LoadManger.getInstance().changeToSelectPlane();
                break;
            case 3:

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.BMG_Page);
                break;

            case 4:

                // These two cases close the current page and open a separate overlay instead of
                // calling openPage.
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
            case 0:
            case 7:

                GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.ABOUT_Page);
                break;
        }
    }



    void showItem(int index)
    {
            // index is a 1-based slot, so this reads element index-1 of the window.
            _pageButMode[index - 1].showBut();
            return;
    }

    void hideItem(int index)
    {
            _pageButMode[index - 1].hideBut();
            return;
    }


    void updateUIPos()
    {
        //遍历需要更新的数组，重新赋值
        for (int i = 0; i < _pageButMode.Count; i++)
        {

            // Slots are repositioned after every wrap, because Insert and RemoveAt shift which
            // button sits in each slot.
            _pageButMode[i].gameObject.transform.position = _pageButUIPos[i].position;
        }
    }


}
