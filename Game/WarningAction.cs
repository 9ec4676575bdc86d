/*
 * Plays the looping "warning" Spine animation when the object starts, and deactivates the object
 * when a Complete event arrives while that animation is current.
 */
using UnityEngine;
using com.velbedor.tools;

public class WarningAction : MonoBehaviour 
{
	private const string ACTION_NAME = "warning";
	
	/// <summary>
	/// 动画组建
	/// </summary>
	public SkeletonAnimation _animation;
	/// <summary>
	/// 记录位置
	/// </summary>
	private Transform _thisTransform;

	// Use this for initialization
	private void Start ()
	{
		_thisTransform = transform;



		_animation.state.Complete += new System.EventHandler<Spine.CompleteArgs>(animationComplete);

		playAnimationByName(ACTION_NAME);
	}

	public void playAnimationByName(string actionName)
	{
		_animation.state.SetAnimation(0, actionName, true);
	}
	
	public virtual void animationComplete(object sender, Spine.CompleteArgs e)
	{
		// If playAnimationByName has switched to another clip, completion no longer hides the
		// object.
		if(ACTION_NAME.Equals(_animation.animationName))
		{
			gameObject.SetActive(false);
		}
	}
}
