using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// 排行榜数据: the best runs of story and boss mode, best first, kept in GameSaveData and saved in
/// PlayerPrefs as JSON. The entry just added is marked with playerCur = 1.
/// </summary>
public class RankDataSaveManager
{
	private const string RANK_DATA_KEY = "rankData";
	private const int RANK_MAX = 10;

	private static RankDataSaveManager instance;

	public static RankDataSaveManager getInstance()
	{
		if (instance == null)
		{
			instance = new RankDataSaveManager();
		}
		return instance;
	}

	private GameSaveData saveData;
	// SlectFighterPage passes true for a two-player run
	private bool isTwoPlayerMode;

	private RankDataSaveManager()
	{
		string json = PlayerPrefs.GetString(RANK_DATA_KEY, "");
		saveData = json == "" ? new GameSaveData() : JsonMapper.ToObject<GameSaveData>(json);
	}

	public void setIsTwoPlayerMode(bool value)
	{
		isTwoPlayerMode = value;
	}

	public List<PersonRankStruct> getRankDataList(RankModeEnum mode)
	{
		return mode == RankModeEnum.Boss ? saveData.Boss_rankDataList : saveData.JvQing_rankDataList;
	}

	public void addData(RankModeEnum mode, PersonRankStruct data)
	{
		data.gameModel = isTwoPlayerMode ? 2 : 1;
		data.playerCur = 1;
		List<PersonRankStruct> list = getRankDataList(mode);
		for (int i = 0; i < list.Count; i++)
		{
			PersonRankStruct entry = list[i];
			entry.playerCur = 0;
			list[i] = entry;
		}
		list.Add(data);
		List<PersonRankStruct> sorted = list.OrderByDescending(entry => entry.playerScore).Take(RANK_MAX).ToList();
		list.Clear();
		for (int i = 0; i < sorted.Count; i++)
		{
			PersonRankStruct entry = sorted[i];
			entry.ID = i + 1;
			list.Add(entry);
		}
		PlayerPrefs.SetString(RANK_DATA_KEY, JsonMapper.ToJson(saveData));
	}
}
