/*
 * Shows one of three sprites for a menu entry, or none, and stores an ID and a locked flag that
 * other code sets. Each state method sets all three sprites, and hideBut uses the flag to choose
 * the idle look.
 */
using UnityEngine;

public class UIMode : MonoBehaviour
{

	public UISprite StoryModeSpriteUnSe;
	
	public UISprite StoryModeSpriteSe;
	public UISprite StoryModeSpriteLock;
	int ID;
	/// <summary>
	/// Defaults to false, so hideBut shows the unselected sprite until setIsLocked(true) is called.
	/// </summary>
	bool isLocked;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void setID(int value)
	{
		ID = value;
	}
	
	public int getID()
	{
		return ID;
	}
	
	public void setIsLocked(bool value)
	{
		isLocked = value;
	}
	
	public bool getIsLocked()
	{
		return isLocked;
	}

	public void showState()
	{
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(true);
		this.StoryModeSpriteLock.gameObject.SetActive(false);
		
	}

	public void hideState()
	{
		this.StoryModeSpriteUnSe.gameObject.SetActive(true);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteLock.gameObject.SetActive(false);
	}
	
	public void lockState()
	{
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteLock.gameObject.SetActive(true);
	}

	public void disappearState()
	{
		this.StoryModeSpriteUnSe.gameObject.SetActive(false);
		this.StoryModeSpriteSe.gameObject.SetActive(false);
		this.StoryModeSpriteLock.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// A locked entry falls back to the lock sprite instead of the unselected one.
	/// </summary>
	public void hideBut()
	{
		if(isLocked)
			lockState();
		else
			hideState();
	}
	
}
