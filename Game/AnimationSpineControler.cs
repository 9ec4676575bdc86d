/*
 * Freezes and restores this object's Spine animation on the Pause, Resume and Stop notifications
 * it registers for in Awake. Each handler only flips isPause and sets the animation state's
 * TimeScale.
 */
using UnityEngine;

public class AnimationSpineControler : MonoBehaviour {

	private SkeletonAnimation objAnimation;
	private bool isPause;

	// Use this for initialization
	void Awake () {
	
		objAnimation = this.GetComponent<SkeletonAnimation>();
		isPause = false;

		NotificationCenter.getInstance ().AddObserver (this,"Pause");
		NotificationCenter.getInstance ().AddObserver (this,"Resume");
		NotificationCenter.getInstance ().AddObserver (this,"Stop");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Pause(Notification note)
	{
		isPause = true;
		objAnimation.state.TimeScale = 0;
	}
	
	void Resume(Notification note)
	{
		isPause = false;
		objAnimation.state.TimeScale = 1;
	}
	
	void Stop(Notification note)
	{
		// Stop freezes exactly as Pause does; only Resume sets TimeScale back to 1.
		isPause = true;
		objAnimation.state.TimeScale = 0;
	}
}
