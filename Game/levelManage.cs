/*
 * Shows the object for the current difficulty and hides the other two. This runs in Awake, so
 * StateManger must already answer getDifficultyModeState; any other mode value leaves all three
 * hidden.
 */
using UnityEngine;
using com.velbedor.tools;

public class levelManage : MonoBehaviour
{
	public GameObject _easyMode;
	public GameObject _normallMode;
	public GameObject _hardMode;

	void Awake()
	{
		_easyMode.SetActive(false);
		_normallMode.SetActive(false);
		_hardMode.SetActive(false);

		eDifficultyModeState difficultyModeState = StateManger.getInstance().getDifficultyModeState();

		switch(difficultyModeState)
		{
		case eDifficultyModeState.easy:
			_easyMode.SetActive(true);
			break;
		case eDifficultyModeState.normall:
			_normallMode.SetActive(true);
			break;
		case eDifficultyModeState.hard:
			_hardMode.SetActive(true);
			break;
		}
	}

	void Start()
	{

	}
}
