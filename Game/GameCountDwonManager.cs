/*
 * Plays a countdown Spine animation and then puts the player planes on screen. CallPlaneInScreen
 * starts the animation without looping, shows the countdown child and plays the sound 0.6 seconds
 * later. When Spine reports a finished animation with the same name, FunComplete hides the child
 * and spawns the planes. isStartCountDown makes sure this happens once per enable. In two-player
 * mode, each player is created only if its lifeNum is zero or more.
 */
using UnityEngine;
using Spine;

public class GameCountDwonManager : MonoBehaviour
{
    private static GameCountDwonManager _instance;

    public static GameCountDwonManager getInstance
    {
        get { return GameCountDwonManager._instance; }
        set { GameCountDwonManager._instance = value; }
    }

    public SkeletonAnimation countDownAni;
    private string aniActionOne = "001";
    private AudioControl _audioControl;
    private bool isStartCountDown;
    void Awake()
    {
        // Set in Awake so other components can reach the instance during their own Start.
        _instance = this;
    }

	void Start ()
    {
        isStartCountDown = false;
        // FunComplete runs for every animation completion on this skeleton, which is why it checks
        // the animation name.
        countDownAni.state.Complete += new System.EventHandler<Spine.CompleteArgs>(FunComplete);
        countDownAni.gameObject.SetActive(false);

        _audioControl = GetComponent<AudioControl>();
        _audioControl.SetIsSelfControl(false);
	}

    void OnEnable()
    {
        // Cleared on each enable so a reused object can run the countdown again.
        isStartCountDown = false;
    }

    public void CallPlaneInScreen()
    {
        countDownAni.state.SetAnimation(0, aniActionOne, false);
        gameObject.transform.FindChild("countdown").gameObject.SetActive(true);
        // Invoke finds the method by name, so the string must match playAudio exactly.
        Invoke("playAudio", 0.6f);
    }

    private void playAudio()
    {
        if (_audioControl)
        {
            _audioControl.Play();
        }
    }

    private void FunComplete(object sender, Spine.CompleteArgs e)
    {
        if (countDownAni.animationName.CompareTo(aniActionOne) == 0)
        {
            // Completion can fire more than once, and this flag keeps the planes from being
            // spawned twice.
            if (isStartCountDown == false)
            {
                gameObject.transform.FindChild("countdown").gameObject.SetActive(false);
                isStartCountDown = true;
                displayLevel();
            }
        }
    }

    private void displayLevel()
    {
        PlaneInScreen();
    }

    /**
     * 玩家飞机进入屏幕
     * **/
    private void PlaneInScreen()
    {
        // Enemies start scrolling again before the planes appear.
        EnemyManger.getInstance().setIsScorllEnemy(true);
        bool isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
        if (isOnePlayer)
        {
            GameUpdate.getInstance.CreatePlayer(StateManger.getInstance().GetPlayerOnePlaneId(), eHeroType.playerOne, true);
        }
        else
        {
            CurrentPlayerItemData player1 = StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne);
            // A lifeNum of 0 still spawns the plane; only a negative value leaves that player out.
            if (player1.lifeNum >= 0)
            {
                GameUpdate.getInstance.CreatePlayer(StateManger.getInstance().GetPlayerOnePlaneId(), eHeroType.playerOne, true);
            }
            CurrentPlayerItemData player2 = StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo);
            if (player2.lifeNum >= 0)
            {
                GameUpdate.getInstance.CreatePlayer(StateManger.getInstance().GetPlayerTwoPlaneId(), eHeroType.playerTwo, true);
            }
        }
    }

    void Update()
    {
    }
}
