/*
 * Scrolls the GameObject it sits on along its local y axis each frame and passes a set of scene
 * parent objects to the BJGameTools singleton. Awake publishes the component as the static
 * Instance. Start caches the transform, subscribes to the Pause, Resume and Stop notifications and
 * hands each assigned scene object to BJGameTools. LateUpdate moves only while isPause is false
 * and the state is camera_move. Stop acts exactly like Pause, so a later Resume restarts scrolling
 * after either one.
 */
using UnityEngine;

public class GameCameraManager : MonoBehaviour
{
    private bool isPause;
    private static GameCameraManager _instance;
    public static GameCameraManager Instance{ get { return _instance; }set { _instance = value; } }

    /// <summary>
    /// Starts as camera_move and no member of this class assigns it, so scrolling runs whenever the
    /// manager is not paused.
    /// </summary>
    private eCamera_State current_state = eCamera_State.camera_move;

    /// <summary>
    /// World units per second along local y, because move multiplies it by Time.deltaTime; for
    /// example, 3 at 60 fps moves about 0.05 per frame.
    /// </summary>
    public float move_speed;

    public GameObject _enemyBulletParent;
    public GameObject _planeChangeBlackEffect;
    public GameObject _propParent;
    public GameObject _gameMoney_parent;
    public GameObject _controlGame;
    public GameObject _launcherDestroyParent;
    public GameObject _effectGround;

    private Transform _thisTransform;
    void Awake() 
    {
        // Set in Awake so other components can read Instance from their own Start; if several of
        // these exist, the last one to wake wins.
        _instance = this;
    }

    void Start()
    {
        _thisTransform = transform;

        // The strings match the handler names Pause, Resume and Stop below, each of which takes a
        // Notification.
        NotificationCenter.getInstance().AddObserver(this, "Pause");
        NotificationCenter.getInstance().AddObserver(this, "Resume");
        NotificationCenter.getInstance().AddObserver(this, "Stop");

        BJGameTools.getInstance().setControlGame(_controlGame);
        BJGameTools.getInstance().setEnemyBulletParent(_enemyBulletParent);
        BJGameTools.getInstance().setPlaneChangeBlackEffect(_planeChangeBlackEffect);
        BJGameTools.getInstance().setPropParent(_propParent);
        BJGameTools.getInstance().setPropMoneyParent(_gameMoney_parent);
        BJGameTools.getInstance().setLauncherDestroyParent(_launcherDestroyParent);
        BJGameTools.getInstance().setEffectGround(_effectGround);
    }


    void Update()
    {
    }

    void LateUpdate()
    {
        if (isPause)
            return;


        switch (current_state)
        {
            case eCamera_State.camera_normal:
                break;
            case eCamera_State.camera_move:
                move();
                break;
            case eCamera_State.camera_pause:
                break;
            default:
                break;
        }
    }
    void move()
    {
        // Translate defaults to Space.Self, so the camera moves along its own up axis rather than
        // world up.
        _thisTransform.Translate(0, Time.deltaTime * move_speed, 0);
    }
    void Pause(Notification note)
    {
        isPause = true;
        BJGameTools.getInstance().Pause();
    }

    void Resume(Notification note)
    {
        isPause = false;
        BJGameTools.getInstance().Resume();
    }

    void Stop(Notification note)
    {
        isPause = true;
        BJGameTools.getInstance().Pause();
    }
}
