/*
 * Moves this transform out by _moveAddPos per second for moveTime seconds and waits _delayTime. It
 * then moves back at the same speed until it reaches or passes the start point on a moving axis,
 * and snaps onto it. startMove records the start and begins the cycle. State -1 means idle.
 */
using UnityEngine;

public class Boss3WingmanLocalMove : MonoBehaviour {

	const int STATE_MOVE = 0;
	const int STATE_DELAY_TIME = 1;
	const int STATE_GOTO_BACK = 2;

	Transform _thisTransform;

	public Vector3 _moveAddPos;
	public float moveTime;

	public float _delayTime;
	public float _backTime;
	float _moveTimeCount;
	int _state;

	Vector3 _localPos;
	// Use this for initialization
	void Awake () {
		_thisTransform = transform;
		// -1 matches no state constant, so Update does nothing until startMove is called.
		_state = -1;
	}
	
	void Start () {
		;	
	}
	
	public void startMove(){
		// The start point used for the snap on return.
		_localPos = _thisTransform.localPosition;
		_state = STATE_MOVE;
		_moveTimeCount = 0;
	}

	void Update () 
	{
		if(_state == STATE_MOVE)
		{
			// Example: _moveAddPos (2,0,0) with moveTime 1 moves about 2 units along x.
			_thisTransform.localPosition += _moveAddPos*Time.deltaTime;
			_moveTimeCount += Time.deltaTime;
			if(_moveTimeCount>=moveTime)
			{
				_state = STATE_DELAY_TIME;
				_moveTimeCount = 0;
			}
		}else if(_state == STATE_DELAY_TIME)
		{
			_moveTimeCount += Time.deltaTime;
			if(_moveTimeCount>=_delayTime)
			{
				_state = STATE_GOTO_BACK;
				_moveTimeCount = 0;
			}
		}else if(_state == STATE_GOTO_BACK)
		{
			// Frame steps can overshoot the start, so the checks below test for passing it, not
			// for equality.
			_thisTransform.localPosition -= _moveAddPos*Time.deltaTime;
			if(_moveAddPos.x != 0){
				if(_moveAddPos.x > 0)
				{
					if(_thisTransform.localPosition.x <= _localPos.x){
						_thisTransform.localPosition = _localPos;
						_state = -1;
						_moveTimeCount = 0;
					}
				}else{
					
					if(_thisTransform.localPosition.x >= _localPos.x){
						_thisTransform.localPosition = _localPos;
						_state = -1;
						_moveTimeCount = 0;
					}
				}
			}

			
			// If x and y both move, the first axis to cross its start snaps the whole position
			// back.
			if(_moveAddPos.y != 0)
			{
				if(_moveAddPos.y > 0)
				{
					if(_thisTransform.localPosition.y<=_localPos.y){
						_thisTransform.localPosition = _localPos;
						_state = -1;
						_moveTimeCount = 0;
					}
				}else{
					
					if(_thisTransform.localPosition.y>=_localPos.y){
						_thisTransform.localPosition = _localPos;
						_state = -1;
						_moveTimeCount = 0;
					}
				}
			}

		}
	}
}
