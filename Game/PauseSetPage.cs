/*
 * Runs a settings page with three joystick-selectable buttons: music toggle, sound toggle and
 * back. It is a lazily created singleton opened either from the main menu (openPageInMnue, full
 * background shown) or during play (openPage, background hidden), and isFromMune decides where
 * back leads. Both switches are kept in PlayerPrefs, 0 meaning on and 1 off, and mirrored into
 * StateManger; the music switch also stops or plays the object named MainAudio. keylock stops
 * input once the page is left, and initData clears it on each open.
 */
using UnityEngine;

public class PauseSetPage : UIBase<PauseSetPage>
{
    /// <summary>
    /// PlayerPrefs keys; a missing key reads as 0, so music and sound both default to on.
    /// </summary>
    public static string MUSIC_KEY_OPEN = "MUSIC_KEY_OPEN";
    public static string SOUND_KEY_OPEN = "SOUND_KEY_OPEN";

    [HideInInspector]
    private bool isMusicOn = true;
    [HideInInspector]
    private bool isSoundOn = true;
    private AudioControl _audioControl;

    public ButtonModel MusicButton;
    public ButtonModel SoundButton;
    public ButtonModel BackButton;
    public UISprite bigBGSprite;

    /// <summary>
    /// Focused button: 0 music, 1 sound, 2 back.
    /// </summary>
    private int selectIndex;

    private bool isFromMune = true;

    private bool keylock = false;


    #region 声音脚本对象
    private GameObject SureAudioGameObject = null;
    private GameObject SwitchModeAudioGameObject = null;
    private AudioControl SureAudio = null;
    private AudioControl SwitchModeAudio = null;
    #endregion



    private static PauseSetPage _instance;
    public static PauseSetPage getInstacne
    {
        get
        {
            if (_instance == null)
            {
                GameObject _prefab = Resources.Load("gameUIPrefab/Pause_Set_Page") as GameObject;
                GameObject Management = Instantiate(_prefab) as GameObject;
                _instance = Management.GetComponent<PauseSetPage>();
            }
            return _instance;
        }
    }



    // Use this for initialization
    void Start()
    {
        //查找声音脚本对象
        SureAudioGameObject = GameObject.Find("SureAudio");
        SureAudio = SureAudioGameObject.GetComponent<AudioControl>();
        SwitchModeAudioGameObject = GameObject.Find("SwitchModeAudio");
        SwitchModeAudio = SwitchModeAudioGameObject.GetComponent<AudioControl>();

        // On a freshly instantiated page Start runs after the first open call and reloads the
        // settings once more; selectIndex is 0 either way, matching the highlight openPage drew.
        initData();
    }

    public void openPage()
    {
        isFromMune = false;
        this.bigBGSprite.gameObject.SetActive(false);
        initData();

        disPlayButton();
    }

    public void openPageInMnue()
    {
        isFromMune = true;

        this.bigBGSprite.gameObject.SetActive(true);
        initData();

        disPlayButton();
    }

    void initData()
    {
        // Looked up on each open; if no object has that name, _audioControl keeps its previous
        // value, and the music calls do nothing while it is null.
        GameObject _audioObj = GameObject.Find("MainAudio");

        if (_audioObj)
        {
            _audioControl = _audioObj.GetComponent<AudioControl>();
        }

        selectIndex = 0;

        keylock = false;

        initMusicAction();
        initSoundAction();


    }

    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    void closeAudio()
    {
        if (_audioControl)
        {
            _audioControl.Stop();
        }
    }

    /// <summary>
    /// 开启背景音乐
    /// </summary>
    void openAudio()
    {
        if (_audioControl)
        {
            _audioControl.Play();
        }
    }




    /// <summary>
    /// 关闭音效
    /// </summary>
    void closeSound()     
    {
    }

    /// <summary>
    /// 开启音效
    /// </summary>
    void openSound()     
    {
    }


    // Update is called once per frame
    void Update()
    {
        if (keylock)
        {
            return;
        }
        inputDeviceControl();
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
        // Selection is clamped to 0..2 without wrapping; a blocked move plays no sound.
        if (selectIndex <= 0)
        {
            return;
        }

        //播放播放切换模式声音
        SwitchModeAudio.Play();

        selectIndex--;

        disPlayButton();
    }

    void keyDown()
    {
        if (selectIndex >= 2)
        {
            return;
        }

        //播放播放切换模式声音
        SwitchModeAudio.Play();

        selectIndex++;

        disPlayButton();
    }

    void keyBACK()
    {

        // From the menu, back returns to the main menu page; during play it closes the page and
        // resumes the game without changing scene.
        if (this.isFromMune)
        {
            Close();
            //播放取消按钮的声音


            SureAudio.Play();

            GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
        }
        else
        {

            Close();
            keylock = true;
            GameUpdate.getInstance.GameResume();

        }

    }

    void keyENTER()
    {
        //播放确定声音
        SureAudio.Play();

        buttonAction();
    }

    void disPlayButton()
    {
        // Exactly one button shows its selected state; a selectIndex outside 0..2 leaves the
        // buttons unchanged.
        switch (selectIndex)
        {
            case 0:
                this.MusicButton.showState();
                this.SoundButton.hideState();
                this.BackButton.hideState();
                break;
            case 1:
                this.MusicButton.hideState();
                this.SoundButton.showState();
                this.BackButton.hideState();
                break;
            case 2:
                this.MusicButton.hideState();
                this.SoundButton.hideState();
                this.BackButton.showState();
                break;
        }
    }

    void buttonAction()
    {
        switch (selectIndex)
        {
            case 0:
                musicAction();
                break;
            case 1:
                soundAction();
                break;
            case 2:
                backAction();
                break;
        }
    }



    void initMusicAction()
    {
        int _keyInt = PlayerPrefs.GetInt(MUSIC_KEY_OPEN);

        // Any nonzero stored value counts as off, and the writes below store it back as exactly 0
        // or 1, so a stored 3 is read as off and rewritten as 1.
        isMusicOn = _keyInt == 0 ? true : false;

        // Only the flag and icon are set here; MainAudio is not started or stopped when the page
        // opens.
        StateManger.getInstance().setAudioOpen(isMusicOn);

        //背景音乐的打开与关闭
        if (!isMusicOn)
        {
            this.MusicButton.iconOff();
            PlayerPrefs.SetInt(MUSIC_KEY_OPEN, 1);
        }
        else
        {
            this.MusicButton.iconOn();
            PlayerPrefs.SetInt(MUSIC_KEY_OPEN, 0);
        }

    }

    /// <summary>
    /// 背景音乐的打开与关闭
    /// </summary>
    void musicAction()
    {
        //背景音乐的打开与关闭
        if (isMusicOn)
        {
            this.MusicButton.iconOff();
            isMusicOn = false;
            StateManger.getInstance().setAudioOpen(isMusicOn);
            // The preference is written right away so initMusicAction reads the new choice on the
            // next open.
            closeAudio();
            PlayerPrefs.SetInt(MUSIC_KEY_OPEN, 1);
        }
        else
        {
            this.MusicButton.iconOn();
            isMusicOn = true;
            StateManger.getInstance().setAudioOpen(isMusicOn);
            openAudio();
            PlayerPrefs.SetInt(MUSIC_KEY_OPEN, 0);
        }
    }


    void initSoundAction()
    {
        int _keyInt = PlayerPrefs.GetInt(SOUND_KEY_OPEN);

        isSoundOn = _keyInt == 0 ? true : false;

        StateManger.getInstance().setSoundOpen(isSoundOn);

        if (!isSoundOn)
        {
            this.SoundButton.iconOff();
            PlayerPrefs.SetInt(SOUND_KEY_OPEN, 1);
        }
        else
        {
            this.SoundButton.iconOn();
            PlayerPrefs.SetInt(SOUND_KEY_OPEN, 0);
        }
    }

    /// <summary>
    /// 音效的打开与关闭
    /// </summary>
    void soundAction()
    {
        //音效的打开与关闭
        if (isSoundOn)
        {
            this.SoundButton.iconOff();
            isSoundOn = false;
            StateManger.getInstance().setSoundOpen(isSoundOn);
            closeSound();
            PlayerPrefs.SetInt(SOUND_KEY_OPEN, 1);
        }
        else
        {
            this.SoundButton.iconOn();
            isSoundOn = true;
            StateManger.getInstance().setSoundOpen(isSoundOn);
            openSound();
            PlayerPrefs.SetInt(SOUND_KEY_OPEN, 0);
        }

    }


    void backAction()
    {

        // Locks input before either branch, since both leave the settings.
        keylock = true;
        if (this.isFromMune)
        {
            Close();
            //播放取消按钮的声音


            SureAudio.Play();
            GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
        }
        else
        {
            //播放取消按钮的声音
            SureAudio.Play();
            //暂停解除
            GameUpdate.getInstance.GameResume();

            // Unlike the back key, the back button during play resumes the game and then calls
            // changeToSelectPlane on the load manager, without calling Close here.
            LoadManger.getInstance().changeToSelectPlane();
        }

    }


    void showButton()
    {

    }

    void hideButton()
    {

    }
}
