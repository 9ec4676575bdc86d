/*
 * Spins this transform about the Z axis and moves four wingman transforms through a small state
 * machine that starts asleep. Callers switch states. The open state rotates and pushes the wingmen
 * outward until _openTime has passed, then falls into normal rotation, which spins with no end.
 * Rotate-control spins until a stop angle plus one full turn is covered, then starts the stored
 * boss action and sleeps. Pause and sleep both freeze Update.
 */
using UnityEngine;

public class Boss3RotateNode : MonoBehaviour {
	//状态
	const int STATE_OPEN = 0;
	const int STATE_NORMAL = 1;
	const int STATE_SLEEP = 2;
	const int STATE_ROTATE_CONTROL = 3;

	public float _rotateSpeed;
	float _rotateSpeedCount;

	Transform _thisTransform;

	public float _openTime;
	float _openTimeCount;
	public Transform _wingmanL;
	public Transform _wingmanR;
	public Transform _wingmanU;
	public Transform _wingmanD;
	public BossBase _bossBase;

	int _state;
	/// <summary>
	/// Stays -1 until setBossActionId sets it; rotate-control passes it to _bossBase when it
	/// finishes.
	/// </summary>
	int _bossActionId = -1;
	float _rotateControlCount;
	Vector3[] _wingmanLocalPos  = new Vector3[4];
	/// <summary>
	/// Default stop angle; changeRotateControl overwrites it.
	/// </summary>
	int _controlAngle = 90;
	// Use this for initialization
	void Awake(){
		_rotateSpeedCount = 0;
		_thisTransform = transform;
		changeState(STATE_SLEEP);
	}
	//读取数值
	public void setBossActionId (int id)
	{
		_bossActionId = id;
	}
	void Start () {
		;	
	}
	
	public void setRoateSpeed(float speed){
		_rotateSpeed = speed;
	}

	public void changeOpenWingman(int limitMax,int limitSmall,float delayTime){
		_wingmanLocalPos[0] = _wingmanL.localPosition;
		_wingmanLocalPos[1] = _wingmanR.localPosition;
		_wingmanLocalPos[2] = _wingmanU.localPosition;
		_wingmanLocalPos[3] = _wingmanD.localPosition;
		changeState(STATE_OPEN);
	}

	public void changeRotate(){
		changeState(STATE_NORMAL);
	}

	public void changeSleep(){
		changeState(STATE_SLEEP);
	}

	public void changeRotateControl(int stopAngle){
		_controlAngle = stopAngle;
		// Starts the control count at the current angle within one turn, then within one stopAngle
		// step. Example: 450 degrees with stopAngle 90 gives 90, then 0, so the node jumps from 90
		// to 0 degrees and must then turn through 450 more.
		_rotateControlCount = _rotateSpeedCount % 360;
		// A zero stopAngle skips the second modulo, which on this float would give NaN.
		if(stopAngle!=0){
			_rotateControlCount = _rotateControlCount % stopAngle;
		}
		changeState(STATE_ROTATE_CONTROL);
	}


	void Update () 
	{
		if(BJGameTools.getInstance().isPause())
		{
			return;
		}

		if(_state == STATE_SLEEP)
		{
			return;
		}

		if(_state == STATE_ROTATE_CONTROL){
			udpateRotateControl();
			return;
		}
		//累计旋转角度
		_rotateSpeedCount += _rotateSpeed*Time.deltaTime;
		Quaternion rotate = Quaternion.Euler(0,0,_rotateSpeedCount);
		_thisTransform.rotation = rotate;
		if(_state==STATE_OPEN){
			_openTimeCount += Time.deltaTime;
			// Each wingman moves 80 units per second outward along its own axis.
			float offsetX = Time.deltaTime*80;
			_wingmanL.localPosition += new Vector3(-offsetX,0,0);
			_wingmanR.localPosition += new Vector3(offsetX,0,0);
			_wingmanU.localPosition += new Vector3(0,offsetX,0);
			_wingmanD.localPosition += new Vector3(0,-offsetX,0);
			if(_openTimeCount>=_openTime){
				changeState(STATE_NORMAL);
			}
		}
	}

	void changeState(int state){
		_state = state;
	}

	void udpateRotateControl(){
		_rotateControlCount += _rotateSpeed * Time.deltaTime;
		// Abs on both sides lets a negative speed finish too.
		if(Mathf.Abs(_rotateControlCount)>=Mathf.Abs(_controlAngle+360)){
			//进入下一个Action
			_rotateControlCount = _controlAngle;
			_bossBase.startBossAction(_bossActionId);
			changeSleep();
			return;
		}
		
		
		// Keeps _rotateSpeedCount in step, so a later normal rotation resumes from this angle.
		_rotateSpeedCount = _rotateControlCount;
		Quaternion rotate = Quaternion.Euler(0,0,_rotateSpeedCount);
		_thisTransform.rotation = rotate;
	}
}
