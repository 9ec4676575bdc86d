/*
 * Ranking page, built from its prefab on the first access to getInstacne. openPageInMenu fills
 * both labels from RankDataSaveManager and reopens input. Update then waits for BACK, which closes
 * the page and opens the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 排行榜界面: shows the story and boss rankings that RankDataSaveManager keeps, one line an entry
/// (place, plane id, score). Back returns to the main menu.
/// </summary>
public class RankPage : UIBase<RankPage>
{
	public UILabel JvQingRankLabel;
	public UILabel BossRankLabel;

	/// <summary>
	/// BACK sets this so the key acts only once per opening; openPageInMenu clears it.
	/// </summary>
	private bool keylock = false;

	private AudioControl SureAudio = null;

	private static RankPage _instance;
	public static RankPage getInstacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject _prefab = Resources.Load("gameUIPrefab/Rank_Page") as GameObject;
				GameObject Management = Instantiate(_prefab) as GameObject;
				_instance = Management.GetComponent<RankPage>();
			}
			return _instance;
		}
	}

	void Start()
	{
		SureAudio = GameObject.Find("SureAudio").GetComponent<AudioControl>();
	}

	public void openPageInMenu()
	{
		keylock = false;
		JvQingRankLabel.text = getRankText(RankModeEnum.JvQing);
		BossRankLabel.text = getRankText(RankModeEnum.Boss);
	}

	string getRankText(RankModeEnum mode)
	{
		List<PersonRankStruct> list = RankDataSaveManager.getInstance().getRankDataList(mode);
		string _result = string.Empty;
		for (int i = 0; i < list.Count; i++)
		{
			// Each entry adds one line: for example, ID 1, name "A" and score 500 give "1  A  500"
			// followed by a newline. An empty list leaves the label blank.
			_result += list[i].ID + "  " + list[i].playerName + "  " + list[i].playerScore + "\n";
		}
		return _result;
	}

	void Update()
	{
		if (keylock)
		{
			return;
		}

		if (GlobalJoystick.GetInstance().isHandSetBACK())
		{
			keyBACK();
		}
	}

	void keyBACK()
	{
		keylock = true;
		Close();
		SureAudio.Play();
		GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
	}
}
