/*
 * Scrolls its object up along its local y axis by _moveSpeed units per second in LateUpdate. This
 * happens only while its own flag allows it, the game is not paused and EnemyManger reports
 * scrolling on. Start hides _enemyTwos in one-player mode and shows it in two-player mode. A
 * static instance set in Awake lets other code toggle scrolling with setIsScrollMove.
 */
using UnityEngine;

public class GameScrollEnemy : MonoBehaviour {
    public float _moveSpeed;
    private Transform _thisTransform;

    private bool _isScrollMove = true;

    private bool isPause;


    private static GameScrollEnemy _instranse;

    public static GameScrollEnemy Instranse
    {
        get { return GameScrollEnemy._instranse; }
        set { GameScrollEnemy._instranse = value; }
    }

    void Awake()
    {
        Instranse = this;
    }

	// Use this for initialization
	void Start ()
    {
        _thisTransform = transform;
        // _enemyTwos is optional; with no object assigned, nothing is shown or hidden.
        if (_enemyTwos)
        {
            if (StateManger.getInstance().GetIsOnePlayer())
            {
                _enemyTwos.SetActive(false);
            }
            else
            {
                _enemyTwos.SetActive(true);
            }
        }
	}

    void LateUpdate()
    {
        // The local flag, the pause check and EnemyManger's flag must all allow it, and any one of
        // them stops the motion.
        if (!_isScrollMove)
        {
            return;
        }
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        move();
    }

    public GameObject _enemyTwos;
    private void move()
    {
        bool isMove = EnemyManger.getInstance().isScorllEnemy();
        if (isMove)
        {
            
            // Scaled by frame time, so speed 120 at 60 frames per second moves 2 units per frame;
            // a negative speed scrolls down.
            _thisTransform.Translate(0, Time.deltaTime * _moveSpeed, 0);
        }
    }

    public void setIsScrollMove(bool isScrollMove)
    {
        _isScrollMove = isScrollMove;
    }
}
