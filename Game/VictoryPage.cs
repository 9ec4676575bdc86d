/*
 * Shows the results after a stage: a Spine victory animation, then each player's title and score
 * panel sliding in with a new-record mark, and on enter either the next level or the end credits.
 * The victoryOver event reveals the titles and starts iTween moves, and each move's completion
 * calls AnimationEnd with that panel's tag. AnimationEnd shows the scores and, for player 1's
 * panel, unlocks input, so enter is ignored until that move finishes. Scores must be passed in
 * through setP1ScoreValue and setP2ScoreValue before then, since they are compared with the stored
 * maximums.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class VictoryPage : UIBase<VictoryPage> {


    public SkeletonAnimation VictoryAnim;
    public UISprite P1Sprite;
    public UISprite P2Sprite;
    public UISprite P1BGSprite;
    public UISprite P2BGSprite;
    public Transform P1BGSpritePos;
    public Transform P2BGSpritePos;
    public UILabel BXUILabelNumsP1;
    public UILabel BXUILabelNumsP2;
    public UISprite P1NewSprite;
    public UISprite P2NewSprite;
    
    /// <summary>
    /// Kept for the new-record comparison in AnimationEnd.
    /// </summary>
    private long P1CurScore;
    private long P2CurScore;
    private bool isLocked;

    static VictoryPage _instance;
    /// <summary>
    /// Built on first use by instantiating the Victory_Page prefab from Resources; later calls
    /// return the cached component.
    /// </summary>
    public static VictoryPage getInstacne
    {
        get
        {
            if (_instance == null)
            {
                GameObject page = Resources.Load("gameUIPrefab/Victory_Page") as GameObject;
                GameObject _Page = Object.Instantiate(page) as GameObject;
                _instance = _Page.GetComponent<VictoryPage>();
            }
            return _instance;
        }

    }

    public void openPage()
    {
        hideTitle();
    }


    private void hideTitle() 
    {
        P1Sprite.gameObject.SetActive(false);
        P2Sprite.gameObject.SetActive(false);
        P1BGSprite.gameObject.SetActive(false);
        P2BGSprite.gameObject.SetActive(false);
        BXUILabelNumsP1.gameObject.SetActive(false);
        BXUILabelNumsP2.gameObject.SetActive(false);
        P1NewSprite.gameObject.SetActive(false);
        P2NewSprite.gameObject.SetActive(false);
    }
    
    private void showTitle() {
        P1Sprite.gameObject.SetActive(true);
        P1BGSprite.gameObject.SetActive(true);
        if (GlobalData.isTwoPlayers)
        {
            P2Sprite.gameObject.SetActive(true);
            P2BGSprite.gameObject.SetActive(true);
        }


    }

    void Start()
    {
        VictoryAnim.state.Event += Event;
        initData();
    }


    private void initData()
    {
        isLocked = true;
    }

    void Update()
    {

        if (!isLocked)
            inputDeviceControl();
    }

    public void Event(object sender, Spine.EventTriggeredArgs e)
    {
        if (e.Event.String == "victoryOver")
        {
            showTitle();
            moveToPath(P1BGSprite.gameObject, "P1BGSprite", 1f);
            // Player 2's panel is moved even in one-player mode, but AnimationEnd ignores its tag
            // then.
            moveToPath(P2BGSprite.gameObject, "P2BGSprite", 1f);
        }
    }

    public void setP1ScoreValue(long value)
    {
        P1CurScore = value;
        BXUILabelNumsP1.text = value + "";
    }

    public void setP2ScoreValue(long value)
    {
        P2CurScore = value;
        BXUILabelNumsP2.text = value + "";
    }

    private void inputDeviceControl()
    {
        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            keyENTER();
        }

    }

    private void keyENTER()
    {

        Close();
        int gameLevelIndex = GameMapManager.getInstance().GetCurrentLevelIndex();
        // The run ends when the level index has passed the last level or the boss mode manager
        // check holds; otherwise the next level is loaded.
        if (gameLevelIndex > GameMapManager.getInstance().getLevelMax() || BossModeManager.getInstance())
        {
            BossModeManager.clearBossMode();
            GameLogicManager.getInstance.setRankData();
            gameLevelIndex = 1;
            LoadManger.getInstance().changeToEndCredits();

            bool isOneEnd = StateManger.getInstance().GetIsOnePlayer();
            int player1End = StateManger.getInstance().GetPlayerOnePlaneId();
            // Each finishing plane ID is saved under winPlay plus the ID, with the ID as its
            // value; player 2's is saved only in two-player runs.
            PlayerPrefs.SetInt("winPlay" + player1End, player1End);
            if (!isOneEnd)
            {
                int player2End = StateManger.getInstance().GetPlayerTwoPlaneId();
                PlayerPrefs.SetInt("winPlay" + player2End, player2End);
            }
        }
        else
        {
            CreateMap.getInstance().changeNextLevel();
        }
        
    }


	/// <summary>
	/// Tweens the object to x 0 over moveTime seconds. iTween then calls AnimationEnd on this
	/// page's object with _str, which is how AnimationEnd tells the two panels apart.
	/// </summary>
	private void moveToPath( GameObject _gameObject , string _str , float moveTime ){
		Hashtable hash = new Hashtable();
		hash.Add("x", 0);
		hash.Add("time", moveTime);
        hash.Add("oncomplete", "AnimationEnd");
        hash.Add("oncompleteparams", _str);
        hash.Add("oncompletetarget", gameObject);
		iTween.MoveTo(_gameObject , hash);
	}
    private void AnimationEnd(string _value)
    {
        if (_value == "P1BGSprite")
        {
            BXUILabelNumsP1.gameObject.SetActive(true);
            // The comparison uses the score passed to setP1ScoreValue, while the new maximum is
            // taken from GameScoreManager's total.
            if (P1CurScore > GlobalData.GetInstance().getP1MaxScore())
            {
                P1NewSprite.gameObject.SetActive(true);
                GlobalData.GetInstance().setP1MaxScore(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerOne));

            }
            // Only player 1's panel unlocks enter.
            isLocked = false;
        }

        if (GlobalData.isTwoPlayers && _value == "P2BGSprite")
        {
            BXUILabelNumsP2.gameObject.SetActive(true);
            if (P2CurScore > GlobalData.GetInstance().getP2MaxScore())
            {
                P2NewSprite.gameObject.SetActive(true);
                GlobalData.GetInstance().setP2MaxScore(GameScoreManager.getInstance().getPlayTotalScore(eHeroType.playerTwo));

            }

        }


        
    }


}
