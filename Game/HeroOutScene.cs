/*
 * After startOutscene, Update waits the given delay, plays the exit sound once and then waits one
 * more second. It then moves the object along its up axis every frame until outSceneTime seconds
 * have passed.
 */
using UnityEngine;

public class HeroOutScene : MonoBehaviour {

	public float outSceneTime = 0;

	private bool isBeginOut=false;

	/// <summary>
	/// 控制本身的Transform
	/// </summary>
	private Transform _thisTransform;

	private float _moveSpeed=30f;

	private float _moveAcc=6f;

	private float _delayTime = 1f;

	private bool _isPlayAudio = false;

	private float _outDelayTime = 0f;
	// Use this for initialization
	void Start () {
		_thisTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(isBeginOut){
			_outDelayTime -= Time.deltaTime;
			if(_outDelayTime > 0f){
				return ;
			}
			if (!_isPlayAudio) {
				AutoPlayManage.getInstance().playHeroOutScene();
				_isPlayAudio = true;
			}
			_delayTime -= Time.deltaTime;
			if(_delayTime > 0f){
				return ;
			}else
			{
				// The move is per frame, not scaled by deltaTime, and the speed grows by 6 each
				// frame. Steps are 30, 36, 42 and so on, and the speed reaches its 300 cap after
				// 45 frames.
				outSceneTime -= Time.deltaTime;
				_thisTransform.Translate(new Vector3(0f,_moveSpeed,0f));
				_moveSpeed +=_moveAcc;
				if(_moveSpeed >= 300f){
					_moveSpeed = 300f;
				}
				if(outSceneTime <= 0){
					isBeginOut = false;
					outSceneTime = 0f;
				}
			}

		}
	}

	public virtual void startOutscene(float delayTime)
	{
		_outDelayTime = delayTime;
		isBeginOut = true;
	}

	public virtual void outSceneEnd()
	{

	}

	public virtual void iTweenStart()
	{

	}
}
