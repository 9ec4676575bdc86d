/*
 * Shows the left and right looping fire animations only while the game state is playing and hides
 * them otherwise. It also subscribes to "Pause", "Resume" and "Stop" notifications, which set
 * isPause and the animation time scale to 0 or 1.
 */
using UnityEngine;

public class FireEeffectControl : MonoBehaviour {

	public SkeletonAnimation fireEffectLeft;

	public SkeletonAnimation fireEffectRight;

	/// <summary>
	/// 是否暂停
	/// </summary>
	private bool isPause=false;
	// Use this for initialization
	void Start () {
		NotificationCenter.getInstance().AddObserver(this,"Pause");
		NotificationCenter.getInstance().AddObserver(this,"Resume");
		NotificationCenter.getInstance().AddObserver(this,"Stop");
	}


	void Pause(Notification note)
	{
		isPause = true;
		fireEffectLeft.state.TimeScale = 0f;
		fireEffectRight.state.TimeScale = 0f;
	}

	void Resume(Notification note)
	{
		isPause = false;
		fireEffectLeft.state.TimeScale = 1.0f;
		fireEffectRight.state.TimeScale = 1.0f;
	}

	void Stop(Notification note)
	{
		isPause = true;
		fireEffectLeft.state.TimeScale = 0f;
		fireEffectRight.state.TimeScale = 0f;
	}
	// Update is called once per frame
	void Update () {
		// While paused or stopped, Update leaves both effects as they are, so a change of game
		// state is not applied until Resume.
		if(isPause){
			return ;
		}
		if(StateManger.getInstance().GameState == eGame_World_State.playing){
			// Each effect restarts its looping animation on track 0 only when it becomes active,
			// not on every frame.
			if(!fireEffectLeft.gameObject.activeSelf){
				fireEffectLeft.gameObject.SetActive(true);
				fireEffectLeft.state.SetAnimation(0,"animation",true);
			}
			if(!fireEffectRight.gameObject.activeSelf){
				fireEffectRight.gameObject.SetActive(true);
				fireEffectRight.state.SetAnimation(0,"animation",true);
			}
		}else
		{
			if(fireEffectLeft.gameObject.activeSelf){
				fireEffectLeft.gameObject.SetActive(false);
			}
			if(fireEffectRight.gameObject.activeSelf){
				fireEffectRight.gameObject.SetActive(false);
			}
		}
	}
}
