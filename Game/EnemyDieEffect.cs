/*
 * Plays a Spine death animation once on each enable and returns the object to the pool under its
 * starting name when that animation completes.
 */
using UnityEngine;
using Spine;

public class EnemyDieEffect : MonoBehaviour {

	//默认的animation动作名字
	const string ACTION_NAME_PLAY = "animation";

	//动画对象
	public SkeletonAnimation _animation;

	string name;

	void Start () {
		// Subscribed once in Start; each reuse from the pool only restarts the clip in OnEnable.
		_animation.state.Complete += animationComplete;
		name = this.gameObject.name;
	}

	void OnEnable(){
		// Track 0 with no loop, so Complete fires at the end of a single play.
		_animation.state.SetAnimation(0,ACTION_NAME_PLAY,false);
	}

	void Update () {
		if(BJGameTools.getInstance().isPause()){
			return ;
		}
	}

	public void animationComplete(object sender,CompleteArgs e) {
		if(ACTION_NAME_PLAY.Equals(_animation.animationName)){
			//这里需要对自身对象做一次回收或则销毁操作
			GameUpdate.gamePool.RecyclePoolObj(this.gameObject,name);
			return;
		}
	}

}
