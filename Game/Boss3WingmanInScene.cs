/*
 * Flies this wingman into the scene along one iTween path as soon as it starts, with its
 * BoxCollider2D switched off. When the path ends, it turns the collider back on, stops the tween,
 * plays the wingman sound and disables itself.
 */
using UnityEngine;

public class Boss3WingmanInScene : MonoBehaviour {
	public Transform _inScenePath;
	public float _inSceneTime;
	Transform _thisTransform;
	// Use this for initialization
	void Start () {
		BoxCollider2D _attackRect = gameObject.collider2D.GetComponent<BoxCollider2D>();
		// The collider stays off for the whole entrance; inSceneEnd is the only place that turns
		// it on.
		_attackRect.enabled = false;
			


		iTweenPathController path = _inScenePath.GetComponent<iTweenPathController>();		
		
		BossBase.StarMoveTo(gameObject,path.getPaths(),false,false,_inSceneTime,null,
		                    iTweenMoveObject.TweenType.MoveTo,iTween.EaseType.linear,
		                    iTween.LoopType.none,"iTweenStart","inSceneEnd");


		_thisTransform = transform;
	}

	public virtual void iTweenStart(){
		if(!enabled)
		{
			return;
		}
		iTween[] list = gameObject.GetComponents<iTween>();
		foreach( iTween i in list)
		{
			i.setParentOff(_thisTransform.parent.position);
		}
	}

	public virtual void inSceneEnd(){
		// Once disabled, repeated end callbacks change nothing.
		if(!enabled) return;

		BoxCollider2D _attackRect = gameObject.collider2D.GetComponent<BoxCollider2D>();
		_attackRect.enabled = true;

		iTween.Stop(gameObject);

		AutoPlayManage.getInstance().playBoss03WingManAudio();

		enabled = false;
	}

}
