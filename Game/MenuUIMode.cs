/*
 * Switches a menu entry between visual states by turning two groups of four objects on or off: an
 * unlocked group of two skeleton animations plus selected and unselected sprites, and a matching
 * locked group. Every public method sets all eight objects, so the result never depends on the
 * previous state or on call order. All eight fields must be assigned before any of these methods
 * runs.
 */
using UnityEngine;

public class MenuUIMode : MonoBehaviour
{

	public SkeletonAnimation SeAniLeft;
	public SkeletonAnimation SeAniRight;
	
	public UISprite StoryModeSpriteSe;
	public UISprite StoryModeSpriteUnSe;

	public SkeletonAnimation LockSeAniLeft;
	public SkeletonAnimation LockSeAniRight;

	public UISprite LockStoryModeSpriteSe;
	public UISprite LockStoryModeSpriteUnSe;



	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


	/// <summary>
	/// Selected look: the unlocked animations and the selected sprite are on, and everything in the
	/// locked group is off.
	/// </summary>
	public void showState()
	{
		this.SeAniLeft.gameObject.SetActive(true);
		this.SeAniRight.gameObject.SetActive(true);
		this.StoryModeSpriteSe.gameObject.SetActive(true);
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);

		LockSeAniLeft.gameObject.SetActive(false);
		LockSeAniRight.gameObject.SetActive(false);
		this.LockStoryModeSpriteSe.gameObject.SetActive(false);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Unselected look: only the unlocked group's unselected sprite stays on, and both animations
	/// stop showing.
	/// </summary>
	public void hideState()
	{
		this.SeAniLeft.gameObject.SetActive(false);
		this.SeAniRight.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteUnSe.gameObject.SetActive(true);

		LockSeAniLeft.gameObject.SetActive(false);
		LockSeAniRight.gameObject.SetActive(false);
		this.LockStoryModeSpriteSe.gameObject.SetActive(false);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Locked and selected: the locked animations and the locked selected sprite are on, and the
	/// whole unlocked group is off.
	/// </summary>
	public void showLockState()
	{
		this.SeAniLeft.gameObject.SetActive(false);
		this.SeAniRight.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);

		this.LockSeAniLeft.gameObject.SetActive(true);
		this.LockSeAniRight.gameObject.SetActive(true);
		
		this.LockStoryModeSpriteSe.gameObject.SetActive(true);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(false);

		
	}

	/// <summary>
	/// Locked and unselected: only the locked unselected sprite remains active.
	/// </summary>
	public void hideLockState()
	{
		this.SeAniLeft.gameObject.SetActive(false);
		this.SeAniRight.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);

		
		LockSeAniLeft.gameObject.SetActive(false);
		LockSeAniRight.gameObject.SetActive(false);
		this.LockStoryModeSpriteSe.gameObject.SetActive(false);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(true);
	}

	/// <summary>
	/// Ends with the same eight flags as showState; only the order of the SetActive calls differs,
	/// with the locked group switched first.
	/// </summary>
	public void showUNLockState()
	{

		LockSeAniLeft.gameObject.SetActive(false);
		LockSeAniRight.gameObject.SetActive(false);
		this.LockStoryModeSpriteSe.gameObject.SetActive(false);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(false);

		this.SeAniLeft.gameObject.SetActive(true);
		this.SeAniRight.gameObject.SetActive(true);
		
		this.StoryModeSpriteSe.gameObject.SetActive(true);
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);

	}

	/// <summary>
	/// Ends with the same eight flags as hideState, again switching off the locked group before the
	/// unlocked group.
	/// </summary>
	public void hideUNLockState()
	{
		LockSeAniLeft.gameObject.SetActive(false);
		LockSeAniRight.gameObject.SetActive(false);
		this.LockStoryModeSpriteSe.gameObject.SetActive(false);
		this.LockStoryModeSpriteUnSe.gameObject.SetActive(false);

		this.SeAniLeft.gameObject.SetActive(false);
		this.SeAniRight.gameObject.SetActive(false);
		
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteUnSe.gameObject.SetActive(true);
	}
}
