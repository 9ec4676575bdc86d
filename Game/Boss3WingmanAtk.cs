/*
 * Sends this wingman along one of two iTween paths on demand. When the move ends, it stops the
 * tween, plays the wingman sound and disables itself, so both callbacks then return early.
 */
using UnityEngine;

public class Boss3WingmanAtk : MonoBehaviour {

	public Transform _atkPath;
	public Transform _atkPath1;
	public float _inSceneTime;
	Transform _thisTransform;
	// Use this for initialization
	void Start () {
		;	
	}
	
	/// <summary>
	/// n of 0 selects _atkPath and n of 1 selects _atkPath1.
	/// </summary>
	public void Atk(int n){
		iTweenPathController path = null;
		if(n==0){
			path = _atkPath.GetComponent<iTweenPathController>();
		}else if(n==1){
			path = _atkPath1.GetComponent<iTweenPathController>();
		}
		
		
		BossBase.StarMoveTo(gameObject,path.getPaths(),true,false,_inSceneTime,null,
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
			// Hands the parent's world position to every iTween on this object.
			i.setParentOff(_thisTransform.parent.position);
		}
	}

	public virtual void inSceneEnd(){
		if(!enabled) return;
		// Stops all tweens on this object at the end of the path.
		iTween.Stop(gameObject);
		
		AutoPlayManage.getInstance().playBoss03WingManAudio();
		
		enabled = false;
	}
}
