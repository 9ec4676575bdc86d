/*
 * Drives a GameObject along a path read from the children of pathController by handing one iTween
 * call a hashtable of options, with the call chosen by type. iTween is told to call iTweenStart
 * and iTweenComplete on this object. The first passes the parent's position to the iTween
 * component, and the second destroys the parent and everything under it. OnTriggerEnter pauses the
 * tween when a tagged collider under the same parent carries a positive sleepTime, and Update
 * counts that time down and resumes the tween. Start must have run before either callback fires,
 * since both read the cached transform.
 */
using UnityEngine;
using System.Collections;

public class iTweenMoveObject : MonoBehaviour
{
	/// <summary>
	/// Each member selects the iTween call of the same name in starMoveTo, and every call receives
	/// the same hashtable built there.
	/// </summary>
	public enum TweenType {
		AudioFrom,
		AudioTo,
		AudioUpdate,
		CameraFadeFrom,
		CameraFadeTo,
		ColorFrom,
		ColorTo,
		ColorUpdate,
		FadeFrom,
		FadeTo,
		FadeUpdate,
		LookFrom,
		LookTo,
		LookUpdate,
		MoveAdd,
		MoveBy,
		MoveFrom,
		MoveTo,
		MoveUpdate,
		PunchPosition,
		PunchRotation,
		PunchScale,
		RotateAdd,
		RotateBy,
		RotateFrom,
		RotateTo,
		RotateUpdate,
		ScaleAdd,
		ScaleBy,
		ScaleFrom,
		ScaleTo,
		ScaleUpdate,
		ShakePosition,
		ShakeRotation,
		ShakeScale,
		Stab
	}

	/// <summary>
	/// 路径控制器
	/// </summary>
	public Transform pathController;

	/// <summary>
	/// 运动时间
	/// </summary>
	public float moveTime;

	/// <summary>
	/// 运动路线起始旋转方向
	/// </summary>
	public bool orienttopath;

	/// <summary>
	/// 运动目标指向点
	/// </summary>
	public Transform looktarget;
	/// <summary>
	/// 组件缓存
	/// </summary>
	private Transform m_transform;

	public TweenType type = TweenType.MoveTo;
	public iTween.EaseType easeType = iTween.EaseType.linear;
	/// <summary>
	/// The pause cycle runs NORMAL, then PAUSE on a trigger, then RESUME once the pause time runs
	/// out, then NORMAL again.
	/// </summary>
	public static int STATE_NORMAL = 0;	//正常运动状态
	public static int STATE_PAUSE = 1;	//暂停状态
	public static int STATE_RESUME = 2;	//恢复状态

	/// <summary>
	/// 运动暂停时间
	/// </summary>
	private float pauseTime;
	/// <summary>
	/// 运动状态
	/// </summary>
	private int state = STATE_NORMAL;
	/// <summary>
	/// 循环类型
	/// </summary>
	public iTween.LoopType loopType;

	/// <summary>
	/// iTweenStart and iTweenComplete read m_transform, so they need this to have run.
	/// </summary>
	void Start() {
		m_transform = transform;
	}
	/// <summary>
	/// 开始运动
	/// </summary>
	public void starMoveTo() {
		// Without a path controller nothing starts; when one is set, its object must carry an
		// iTweenPathController for the next line to work.
		if (pathController == null)
		{
			return;
		}
		iTweenPathController  ctlt = pathController.GetComponent<iTweenPathController>();
		// Points come from the controller's children in hierarchy order, so reordering those
		// children changes the route.
		Vector3[] paths = ctlt.getPaths();
		Hashtable ht = new Hashtable();
		ht.Add("path", paths);//路径
		// With false, iTween does not first move the object to the start of the path.
		ht.Add("movetopath", false);
		ht.Add("orienttopath", orienttopath);
		ht.Add("time", moveTime);//运动时间
		ht.Add("easetype", easeType);//缓动类型
		ht.Add("loopType", loopType); //循环
		ht.Add("onstart", "iTweenStart"); //开始执行的函数名 为iTween函数开始的时候调用
		ht.Add("onstarttarget", gameObject); //开始执行函数 调用的游戏的对象。
		ht.Add("oncomplete", "iTweenComplete"); //完成时执行的函数名 为iTween函数结束的时候调用
		ht.Add("oncompletetarget", gameObject); //完成时执行函数 调用的游戏的对象。

		// The key is added only when a target is set, so no null value reaches iTween.
		if (looktarget != null) {
			ht.Add("looktarget",looktarget);
		}

		switch(type){
		case TweenType.AudioFrom : iTween.AudioFrom(gameObject, ht); break;
		case TweenType.AudioTo : iTween.AudioTo(gameObject, ht); break;
		case TweenType.AudioUpdate : iTween.AudioUpdate(gameObject, ht); break;
		// Camera fades take no target object, only the hashtable.
		case TweenType.CameraFadeFrom : iTween.CameraFadeFrom(ht); break;
		case TweenType.CameraFadeTo : iTween.CameraFadeTo(ht); break;
		case TweenType.ColorFrom : iTween.ColorFrom(gameObject, ht); break;
		case TweenType.ColorTo : iTween.ColorTo(gameObject, ht); break;
		case TweenType.ColorUpdate : iTween.ColorUpdate(gameObject, ht); break;
		case TweenType.FadeFrom : iTween.FadeFrom(gameObject, ht); break;
		case TweenType.FadeTo : iTween.FadeTo(gameObject, ht); break;
		case TweenType.FadeUpdate : iTween.FadeUpdate(gameObject, ht); break;
		case TweenType.LookFrom : iTween.LookFrom(gameObject, ht); break;
		case TweenType.LookTo : iTween.LookTo(gameObject, ht); break;
		case TweenType.LookUpdate : iTween.LookUpdate(gameObject, ht); break;
		case TweenType.MoveAdd : iTween.MoveAdd(gameObject, ht); break;
		case TweenType.MoveBy : iTween.MoveBy(gameObject, ht); break;
		case TweenType.MoveFrom : iTween.MoveFrom(gameObject, ht); break;
		case TweenType.MoveTo : iTween.MoveTo(gameObject, ht); break;
		case TweenType.MoveUpdate : iTween.MoveUpdate(gameObject, ht); break;
		case TweenType.PunchPosition : iTween.PunchPosition(gameObject, ht); break;
		case TweenType.PunchRotation : iTween.PunchRotation(gameObject, ht); break;
		case TweenType.PunchScale : iTween.PunchScale(gameObject, ht); break;
		case TweenType.RotateAdd : iTween.RotateAdd(gameObject, ht); break;
		case TweenType.RotateBy : iTween.RotateBy(gameObject, ht); break;
		case TweenType.RotateFrom : iTween.RotateFrom(gameObject, ht); break;
		case TweenType.RotateTo : iTween.RotateTo(gameObject, ht); break;
		case TweenType.RotateUpdate : iTween.RotateUpdate(gameObject, ht); break;
		case TweenType.ScaleAdd : iTween.ScaleAdd(gameObject, ht); break;
		case TweenType.ScaleBy : iTween.ScaleBy(gameObject, ht); break;
		case TweenType.ScaleFrom : iTween.ScaleFrom(gameObject, ht); break;
		case TweenType.ScaleTo : iTween.ScaleTo(gameObject, ht); break;
		case TweenType.ScaleUpdate : iTween.ScaleUpdate(gameObject, ht); break;
		case TweenType.ShakePosition : iTween.ShakePosition(gameObject, ht); break;
		case TweenType.ShakeRotation : iTween.ShakeRotation(gameObject, ht); break;
		case TweenType.ShakeScale : iTween.ShakeScale(gameObject, ht); break;
		case TweenType.Stab : iTween.Stab(gameObject, ht); break;
		// Reached only by a value outside the enum, such as an integer cast to TweenType.
		default: throw new System.ArgumentException("Invalid tween type: " + type);
		}
	}

	//iTween回调函数
	void iTweenStart(){
		iTween _iTween = GetComponent<iTween>();
		// This needs a parent and the iTween component that the started tween added to this
		// object; it passes the parent's world position at the moment the tween begins.
		_iTween.setParentOff(m_transform.parent.position);
	}
	
	//iTween回调函数
	void iTweenComplete(){
		// Destroying the parent also removes this object and its siblings once the path finishes.
		Destroy(m_transform.parent.gameObject);
	}

	void Update(){
		// With no path controller, the pause cycle is skipped entirely.
		if (pathController == null)
		{
			return;
		}
		if(state == STATE_PAUSE){
			// The sleep time is counted down by frame time; with a sleepTime of 2 and 0.02-second
			// frames, it reaches zero after 100 frames.
			pauseTime -= Time.deltaTime;
			if(pauseTime <= 0){
				state = STATE_RESUME;
			}
			return;
		}
		// Resume comes one frame after the countdown ends, because the PAUSE branch returns right
		// after switching state.
		if(state == STATE_RESUME){
			iTween.Resume(gameObject);
			state = STATE_NORMAL;
			return;
		}
		if(state == STATE_NORMAL){
			return;
		}
	}

	void OnTriggerEnter(Collider other){
		//检查物体的物理碰撞类型
		if(other.tag == "hero" || other.tag == "enemy"){
			// Only colliders whose grandparent is this object's parent react, such as a path point
			// whose controller shares this object's parent.
			if(other.transform.parent.parent == transform.parent){
				iTweenPathPoint _point = other.GetComponent<iTweenPathPoint>();
				// A point with sleepTime 0 is passed without stopping, and a trigger during a
				// pause or resume is ignored, so the countdown does not restart.
				if(_point != null && _point.sleepTime > 0 && state == STATE_NORMAL){
					iTween.Pause(gameObject);
					state = STATE_PAUSE;
					pauseTime = _point.sleepTime;
				}
			}
		}
	}
}
