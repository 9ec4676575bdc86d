/*
 * Drives the combat HUD for one or two players, showing score, lives, insurance, HP bar and icon
 * per player, plus a boss HP bar. On Start it zeroes every field, fills them from the state and
 * score managers, then moves the bars back to their anchor transforms and plays an intro. In that
 * intro each player bar slides in with iTween and, on completion, starts its score bar, and player
 * 1's score bar then opens the level title page. Awake stores the instance in a static field so
 * other code can call the public setters during play.
 */
using UnityEngine;
using System.Collections;

public class combatUIPage : MonoBehaviour
{
    public GameObject BossHPProgressBar;

    public GameObject player1;
    public GameObject player1Bar;
    public GameObject player1ScoreBar;

    public BXUILabelNum P1BXScoreLabel;
    public UILabel P1LifeLabel;
    public UILabel P1InsuranceLabel;
    public UISlider P1HPProgressBar;
    public UISprite P1Icon;

    public GameObject player2;
    public GameObject player2Bar;
    public GameObject player2ScoreBar;

    public BXUILabelNum P2BXScoreLabel;
    public UILabel P2LifeLabel;
    public UILabel P2InsuranceLabel;
    public UISlider P2HPProgressBar;
    public UISprite P2Icon;

    public Transform player1BarPos;
    public Transform player1ScoreBarPos;

    public Transform player2BarPos;
    public Transform player2ScoreBarPos;

    public Transform BossHPProgressBarPos;

    /// <summary>
    /// This is set in Awake, so getInstacne is null until this page has awakened; the setter lets
    /// other code replace it.
    /// </summary>
    private static combatUIPage _instance;
    public static combatUIPage getInstacne
    {
        get { return _instance; }
        set { _instance = value; }
    }

    /// <summary>
    /// Each string has three roles: the iTweenPath name passed to GetPath, the key for the target x
    /// and y lookups, and the parameter handed back to AnimationEnd. All three uses must agree.
    /// </summary>
    private string player1BarPath           = "player1BarPath";
    private string player2BarPath           = "player2BarPath";
    private string player1ScoreBarPath      = "player1ScoreBarPath";
    private string player2ScoreBarPath      = "player2ScoreBarPath";
    private string BossHPProgressBarPath	= "BossHPProgressBarPath";

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        initData();
    }

    /// <summary>
    /// Every label and bar is reset to zero and full HP first, so player 2 fields keep these values
    /// in one-player mode, where InitGameUI skips them.
    /// </summary>
    private void initData()
    {
        setP1ScoreValue(0);
        setP1LifeValue(0);
        setP1InsuranceValue(0);
        setP1HPProgressBarValue(1f);

        setP2ScoreValue(0);
        setP2LifeValue(0);
        setP2InsuranceValue(0);
        setP2HPProgressBarValue(1f);


        InitGameUI();

        resetUIStart();
    }

    public void SetBossHpBarDisplay(bool isAble)
    {
        BossHPProgressBar.SetActive(isAble);
    }

    private void InitGameUI()
    {
        bool isOne = StateManger.getInstance().GetIsOnePlayer();

        //玩家 1 UI 內容
        CurrentPlayerItemData player_one_item = StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne);
        CurrentPlayerItemData player_two_item = StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo);
        // Score and item data are fetched for both players up front. Either may be null, in which
        // case the score falls back to 0 and the item fields to the defaults below.
        ScoreData player_one_sd = GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne);
        ScoreData player_two_sd = GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo);
        if (player_one_sd != null)
        {
            setP1ScoreValue(player_one_sd.currentLevelScore);
        }
        else
        {
            setP1ScoreValue(0);
        }
        // Without item data the player gets defaults of 2 lives, 2 insurance and a full bar. A
        // negative lifeNum empties the bar, while the life label shows 0 because setP1LifeValue
        // clamps it.
        if (player_one_item != null)
        {
            setP1LifeValue(player_one_item.lifeNum);
            setP1InsuranceValue(player_one_item.propBreakerNum);
            if (player_one_item.lifeNum < 0)
            {
                setP1HPProgressBarValue(0);
            }
            else
            {
                setP1HPProgressBarValue(1);
            } 
        }
        else
        {
            setP1LifeValue(2);
            setP1InsuranceValue(2);
            setP1HPProgressBarValue(1);
        }

        setP1Icon(StateManger.getInstance().GetPlayerOnePlaneId());

        //若是雙人模式
        if (!isOne)
        {
            // Player 2 values are filled in only in two-player mode.
            if (player_two_sd != null)
            {
                setP2ScoreValue(player_two_sd.currentLevelScore);
            }
            else
            {
                setP2ScoreValue(0);
            }

            if (player_two_item != null)
            {
                setP2LifeValue(player_two_item.lifeNum);
                setP2InsuranceValue(player_two_item.propBreakerNum);
                if (player_two_item.lifeNum < 0)
                {
                    setP2HPProgressBarValue(0);
                }
                else
                {
                    setP2HPProgressBarValue(1);
                }
            }
            else
            {
                setP2LifeValue(2);
                setP2InsuranceValue(2);
                setP2HPProgressBarValue(1);
            }

            setP2Icon(StateManger.getInstance().GetPlayerTwoPlaneId());
        }

    }

    /// <summary>
    /// Snaps both player bars, both score bars and the boss bar to their anchor transforms and
    /// hides the boss bar, so calling it again replays the intro. Player 2 bars are repositioned
    /// even in one-player mode but are animated only in two-player mode.
    /// </summary>
    public void resetUIStart()
    {
        EnemyManger.getInstance().setIsScorllEnemy(false);

        player1Bar.transform.position = player1BarPos.position;
        player1ScoreBar.transform.position = player1ScoreBarPos.position;

        player2Bar.transform.position = player2BarPos.position;
        player2ScoreBar.transform.position = player2ScoreBarPos.position;

        BossHPProgressBar.transform.position = BossHPProgressBarPos.position;
        SetBossHpBarDisplay(false);

        bool isOne = StateManger.getInstance().GetIsOnePlayer();

        if (isOne == true)//若只有一人
        {
            startUIAnimation(PlayerAnimation.player1Bar);
        }
        else
        {
            startUIAnimation(PlayerAnimation.player1Bar);
            startUIAnimation(PlayerAnimation.player2Bar);
        }
    }

    void moveToPath(GameObject _gameObject, string _str, float moveTime)
    {
        iTweenPath iTweenPath = _gameObject.GetComponent<iTweenPath>();
        Vector3[] paths = new Vector3[0];

        paths = iTweenPath.GetPath(_str) ;


        // The target holds only the axes whose lookup is non-zero, so iTween leaves the other axis
        // where it is. A target of exactly 0 cannot be set this way.
        Hashtable updateValue = new Hashtable();

        float animationPath = animationLandscapePath (_str);
        if (animationPath != 0) {
            updateValue.Add ("x", animationPath);
        }

        animationPath = animationPortraitPath (_str);
        if (animationPath != 0) {
            updateValue.Add ("y", animationPath);
        }

        updateValue.Add("time", moveTime);
        updateValue.Add("looptype", iTween.LoopType.none);//選擇循環方式。
        // On completion iTween sends AnimationEnd to this page's object along with the path name,
        // and that call drives the next step of the intro chain.
        updateValue.Add("oncomplete", "AnimationEnd");
        updateValue.Add("oncompleteparams", _str);
        updateValue.Add("oncompletetarget", gameObject);

        iTween.MoveTo(_gameObject, updateValue);
    }

    /// <summary>
    /// Every comparison runs, the last match wins, and unknown names give 0. Score bars move in x,
    /// player 1's to -200 and player 2's to 200, while the player bars and boss bar keep their x.
    /// </summary>
    float animationLandscapePath(string _str)
    {
        float _value = 0;

        if (_str.CompareTo(player1BarPath) == 0)
        {
            _value = 0;
        }
        if (_str.CompareTo(player2BarPath) == 0)
        {
            _value = 0;
        }

        if (_str.CompareTo(player1ScoreBarPath) == 0)
        {
            _value = -200;
        }

        if (_str.CompareTo(player2ScoreBarPath) == 0)
        {
            _value = 200;
        }

        if (_str.CompareTo(BossHPProgressBarPath) == 0)
        {
            _value = 0;
        }

        return _value;
    }

    /// <summary>
    /// Player bars move in y to 2900 and the boss bar to -20, while score bars keep their y.
    /// </summary>
    float animationPortraitPath(string _str)
    {
        float _value = 0;

        if (_str.CompareTo(player1BarPath) == 0)
        {
            _value = 2900;
        }
        if (_str.CompareTo(player2BarPath) == 0)
        {
            _value = 2900;
        }

        if (_str.CompareTo(player1ScoreBarPath) == 0)
        {
            _value = 0;
        }

        if (_str.CompareTo(player2ScoreBarPath) == 0)
        {
            _value = 0;
        }

        if (_str.CompareTo(BossHPProgressBarPath) == 0)
        {
            _value = -20;
        }


        return _value;
    }

    /// <summary>
    /// When a player bar finishes its 2 second move, that player's 0.5 second score bar move
    /// starts. When player 1's score bar finishes, the level title page opens, so the title waits
    /// only on player 1.
    /// </summary>
    void AnimationEnd(string _value)
    {
        if (_value.CompareTo(player1BarPath) == 0)
        {
            startUIAnimation(PlayerAnimation.player1ScoreBar);
        }
        if (_value.CompareTo(player2BarPath) == 0)
        {
            startUIAnimation(PlayerAnimation.player2ScoreBar);
        }

        if (_value.CompareTo(player1ScoreBarPath) == 0)
        {
        }

        if (_value.CompareTo(player2ScoreBarPath) == 0)
        {
        }

        if (_value.CompareTo(BossHPProgressBarPath) == 0)
        {
        }

		if (_value.CompareTo(player1ScoreBarPath) == 0) {
			LevelTitlePage.getInstacne.openPage();
		}
    }

    //開啟物件位移
    public void startUIAnimation(PlayerAnimation _value)
    {
        // Player bars take 2 seconds and the other targets 0.5 seconds. resetUIStart never starts
        // the boss bar move, so it runs only when a caller asks for it.
        switch (_value)
        {
            case PlayerAnimation.player1Bar:
                moveToPath(player1Bar, player1BarPath, 2);
                break;
            case PlayerAnimation.player1ScoreBar:
                moveToPath(player1ScoreBar, player1ScoreBarPath, 0.5f);
                break;
            case PlayerAnimation.player2Bar:
                moveToPath(player2Bar, player2BarPath, 2);
                break;
            case PlayerAnimation.player2ScoreBar:
			moveToPath(player2ScoreBar, player2ScoreBarPath, 0.5f);
                break;
            case PlayerAnimation.BossHPProgressBar:
                moveToPath(BossHPProgressBar, BossHPProgressBarPath, 0.5f);
                break;
        }
    }

    /**
     * 設定分數
     * _value
     */
    public void setP1ScoreValue(long _value)
    {
        P1BXScoreLabel.setNum(_value);
    }

    /**
     * 設定生命數數量
     * _value
     */
    public void setP1LifeValue(int _value)
    {
        // Negative life counts show as 0, while insurance values are shown as given.
        if (_value < 0)
        {
            _value = 0;
        }
        P1LifeLabel.text = _value.ToString();
    }

    public void setP1InsuranceValue(int _value)
    {
        P1InsuranceLabel.text = _value.ToString();
    }
    public void setP1HPProgressBarValue(float _value)
    {
        P1HPProgressBar.value = _value;
    }


    public void setP2ScoreValue(long _value)
    {
        P2BXScoreLabel.setNum(_value);
    }
    public void setP2LifeValue(int _value)
    {
        if (_value < 0)
        {
            _value = 0;
        }
        P2LifeLabel.text = _value.ToString();
    }
    public void setP2InsuranceValue(int _value)
    {
        P2InsuranceLabel.text = _value.ToString();
    }
    public void setP2HPProgressBarValue(float _value)
    {
        P2HPProgressBar.value = _value;
    }

    public void setP1Icon(int _no)
    {
        P1Icon.spriteName = getIconName(_no, PlayerType.player1);
    }
    public void setP2Icon(int _no)
    {
        P2Icon.spriteName = getIconName(_no, PlayerType.player2);
    }


    /// <summary>
    /// Numbers 0 to 3 map to a head sprite name; for example, 2 for player 1 gives player01_head02.
    /// Any other number returns null.
    /// </summary>
    private string getIconName(int _num, PlayerType _playerType)
    {

        if (_num < 0 || _num > 3)
        {
            return null;
        }

        string _typeName = string.Empty;
        if (_playerType == PlayerType.player1)
        {
            _typeName = "player01_head0";
        }
        else
        {
            _typeName = "player02_head0";
        }
        _typeName += (_num);

        return _typeName;
    }

}
