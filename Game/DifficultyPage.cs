/*
 * Joystick-driven difficulty menu. pageInit resets the highlight to the first entry and marks the
 * locked entries, Update reads input each frame, moveTo shifts the highlight within the list, and
 * keyEnter either shows the matching lock dialog or stores the difficulty and loads fighter
 * select. After a valid choice, _isLocked blocks all input until pageInit runs again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// 难度选择界面: easy, normal and hard
/// 
/// Normal opens once easy is cleared ("DifficultyModeNormall"), hard once normal is
/// (GameMapManager.isHardModeOpen); an open one sets the difficulty and goes on to fighter select.
/// </summary>
public class DifficultyPage : PageBase
{
    /// <summary>
    /// An entry's position in this list is the difficulty index used by isOpen and by the enum cast
    /// in keyEnter, so the entries must stay in easy, normal, hard order.
    /// </summary>
    public List<ButItemUIMode> _allButUI = new List<ButItemUIMode>();

    /// <summary>
    /// 0 easy, 1 normal, 2 hard.
    /// </summary>
    private int _itemIndex = 0;

    private bool _isLocked = false;

    /// <summary>
    /// The frame the page opened in: the menu's ENTER that opened it is still down then.
    /// </summary>
    private int _openFrame;

    #region 声音脚本对象
    private AudioControl SureAudio = null;
    private AudioControl SwitchModeAudio = null;
    #endregion

    void Start()
    {
        //查找声音脚本对象
        SureAudio = GameObject.Find("SureAudio").GetComponent<AudioControl>();
        SwitchModeAudio = GameObject.Find("SwitchModeAudio").GetComponent<AudioControl>();
    }

    public override void pageInit()
    {
        _itemIndex = 0;
        _isLocked = false;
        _openFrame = Time.frameCount;

        for (int i = 0; i < _allButUI.Count; i++)
        {
            // Lock looks are set only here, so a difficulty that opens while the page is showing
            // stays drawn as locked until the next pageInit. keyEnter still checks isOpen afresh.
            _allButUI[i].setIsLocked(!isOpen(i));
            _allButUI[i].hideBut();
        }
        _allButUI[_itemIndex].showBut();
    }

    bool isOpen(int index)
    {
        switch (index)
        {
            case 1:
                // PlayerPrefs.GetInt returns 0 for a missing key, so normal stays closed until the
                // flag is stored as exactly 1.
                return PlayerPrefs.GetInt("DifficultyModeNormall") == 1;
            case 2:
                return GameMapManager.isHardModeOpen();
        }
        return true;
    }

    void Update()
    {
        if (!_isLocked && Time.frameCount != _openFrame)
        {
            inputDeviceControl();
        }
    }

    void inputDeviceControl()
    {
        if (GlobalJoystick.GetInstance().isHandSetUP())
        {
            // moveTo drops out-of-range targets, so pressing up on the first entry or down on the
            // last does nothing and plays no sound.
            moveTo(_itemIndex - 1);
        }

        if (GlobalJoystick.GetInstance().isHandSetDOWN())
        {
            moveTo(_itemIndex + 1);
        }

        if (GlobalJoystick.GetInstance().isHandSetBACK())
        {
            SureAudio.Play();
            GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
        }

        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            keyEnter();
        }
    }

    void moveTo(int index)
    {
        if (index < 0 || index >= _allButUI.Count)
        {
            return;
        }

        SwitchModeAudio.Play();

        _allButUI[_itemIndex].hideBut();
        _itemIndex = index;
        _allButUI[_itemIndex].showBut();
    }

    void keyEnter()
    {
        SureAudio.Play();

        if (!isOpen(_itemIndex))
        {
            // 普通难度须先通关简单难度, 困难难度须先通关普通难度
            if (_itemIndex == 1)
            {
                LockDialogPage.getInstacne.playPassEASY();
            }
            else
            {
                LockDialogPage.getInstacne.playPassNORMAL();
            }
            return;
        }

        _isLocked = true;
        // The enum value is the index plus one: easy (0) becomes 1 and hard (2) becomes 3.
        StateManger.getInstance().setDifficultyModeState((eDifficultyModeState)(_itemIndex + 1));
        LoadManger.getInstance().changeToSelectPlane();
    }
}
