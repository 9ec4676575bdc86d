using UnityEngine;

/// <summary>
/// 失败界面: shown when the run is lost and not continued, with the players' scores. ENTER leaves the
/// game scene for the main menu, resuming first, since the pause flags are static.
/// </summary>
public class FailurePage : UIBase<FailurePage>
{
	public BXUILabelNum P1ScoreLabel;
	public BXUILabelNum P2ScoreLabel;

	private bool keylock = false;

	private static FailurePage _instance;
	public static FailurePage getInstacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject _prefab = Resources.Load("gameUIPrefab/Failure_Page") as GameObject;
				GameObject Management = Instantiate(_prefab) as GameObject;
				_instance = Management.GetComponent<FailurePage>();
			}
			return _instance;
		}
	}

	public void openPage()
	{
		keylock = false;
		P2ScoreLabel.gameObject.SetActive(GlobalData.isTwoPlayers);
	}

	public void setP1ScoreValue(long value)
	{
		P1ScoreLabel.setNum(value);
	}

	public void setP2ScoreValue(long value)
	{
		P2ScoreLabel.setNum(value);
	}

	void Update()
	{
		if (keylock)
		{
			return;
		}

		if (GlobalJoystick.GetInstance().isHandSetENTER())
		{
			keyENTER();
		}
	}

	void keyENTER()
	{
		keylock = true;
		Close();
		GameUpdate.getInstance.GameResume();
		LoadManger.getInstance().changeToSelectMain();
	}
}
