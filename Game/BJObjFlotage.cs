/*
 * Makes the object float around its starting local position in a loop. Each cycle picks a random
 * offset of up to 30 units on x and y. The object then moves out to one point, back to the start,
 * out to the mirrored point and back again, spending TIME seconds on each leg. After the fourth
 * leg a new offset is chosen. Update does nothing while this component or the global game tools
 * report a pause, so the motion resumes where it stopped.
 */
using UnityEngine;

/// <summary>
/// 浮动效果.
/// </summary>
public class BJObjFlotage : MonoBehaviour
{

	/// <summary>
	/// STATE_BEGIN rebuilds the targets, STEP_1 to STEP_4 are the four legs, and STEP_4 leads back
	/// to STATE_BEGIN.
	/// </summary>
	private const int STATE_BEGIN = 0;
	private const int STATE_STEP_1 = 1;
	private const int STATE_STEP_2 = 2;
	private const int STATE_STEP_3 = 3;
	private const int STATE_STEP_4 = 4;

	/// <summary>
	/// Length of each leg in seconds; Update divides by it, so it must stay above zero.
	/// </summary>
	private const float TIME = 1.0f;
	//上下左右来回移动的力度
	private float _floatagePower = 10;
	private Transform _thisTransform;
	/// <summary>
	/// Local-space targets, rebuilt at the start of every cycle.
	/// </summary>
	private Vector3 _Point1;
	private Vector3 _Point2;
	private int _state;
	/// <summary>
	/// _timeCount is the Lerp fraction and _delayTimeCount is elapsed seconds; both reset to zero
	/// at every leg change.
	/// </summary>
	private float _timeCount;
	private float _delayTimeCount;
	private float _randomTime;
	//这个物体本地坐标.
	private Vector3 _thisLocalPostion;

	private bool _isPause;

	void Start ()
	{
		_thisTransform = transform;
		// The position captured here stays the centre of every cycle, and Update overwrites any
		// later change to localPosition.
		_thisLocalPostion = _thisTransform.localPosition;
	}

	void initData()
	{
		_timeCount = 0;
		_delayTimeCount = 0;
		_Point1 = new Vector3 (_thisLocalPostion.x, _thisLocalPostion.y, _thisLocalPostion.z);
		_Point2 = new Vector3 (_thisLocalPostion.x, _thisLocalPostion.y, _thisLocalPostion.z);
		// Point1 and Point2 mirror each other around the start. For example, offsetX 12 and offsetY
		// -5 give start+(12,-5) and start+(-12,5).
		float offsetX = Random.Range(-30f, 30f);
		float offsetY = Random.Range(-30f, 30f);
		_Point1.x += offsetX;
		_Point1.y += offsetY;
		_Point2.x -= offsetX;
		_Point2.y -= offsetY;
		// Sets the leg duration; it is TIME on every cycle.
		randomTime ();
	}
	void randomTime()
	{
		_randomTime = TIME;
	}

	/// <summary>
	/// 开始暂停(游戏暂停)
	/// </summary>
	public void startPause()
	{
		_isPause = true;
	}
	/// <summary>
	/// 结束暂停(游戏继续)
	/// </summary>
	public void endPause()
	{
		_isPause = false;
	}
    void Update()
    {
        if (_isPause)
        {
            return;
        }
        // Both pause checks return before the counters advance, so no time is lost while paused.
        if (BJGameTools.getInstance().isPause())
        {
			return;
		}
        if (_state == STATE_BEGIN)
        {
            // Falls through into STEP_1 in the same frame.
            initData();
            _state = STATE_STEP_1;
        }
        if (_state == STATE_STEP_1)
        {
            // The position uses the fraction from before this frame's increment. At 0.02 s per
            // frame, t rises 0.02 per frame and the leg ends after about 50 frames.
            _thisTransform.localPosition = Vector3.Lerp(_thisLocalPostion, _Point1, _timeCount);
            _timeCount += Time.deltaTime / _randomTime;
            _delayTimeCount += Time.deltaTime;
            // The leg ends on elapsed seconds, not on t, and the next leg restarts from t = 0.
            if (_delayTimeCount >= _randomTime)
            {
                _timeCount = 0;
                _delayTimeCount = 0;
                _state = STATE_STEP_2;
            }
            return;
        }
        if (_state == STATE_STEP_2)
        {
            _thisTransform.localPosition = Vector3.Lerp(_Point1, _thisLocalPostion, _timeCount);
            _timeCount += Time.deltaTime / _randomTime;
            _delayTimeCount += Time.deltaTime;
            if (_delayTimeCount >= _randomTime)
            {
                _timeCount = 0;
                _delayTimeCount = 0;
                _state = STATE_STEP_3;
            }
            return;
        }
        if (_state == STATE_STEP_3)
        {
            _thisTransform.localPosition = Vector3.Lerp(_thisLocalPostion, _Point2, _timeCount);
            _timeCount += Time.deltaTime / _randomTime;
            _delayTimeCount += Time.deltaTime;
            if (_delayTimeCount >= _randomTime)
            {
                _timeCount = 0;
                _delayTimeCount = 0;
                _state = STATE_STEP_4;
            }
            return;
        }
        if (_state == STATE_STEP_4)
        {
            _thisTransform.localPosition = Vector3.Lerp(_Point2, _thisLocalPostion, _timeCount);
            _timeCount += Time.deltaTime / _randomTime;
            _delayTimeCount += Time.deltaTime;
            if (_delayTimeCount >= _randomTime)
            {
                _timeCount = 0;
                _delayTimeCount = 0;
                // The next frame picks a new random offset.
                _state = STATE_BEGIN;
            }
            return;
        }
    }
}
