using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 英雄数据: the hero table, Resources/Data/hero.json, by plane id.
/// </summary>
public class HeroManger
{
	private const string DATA_PATH = "Data/hero";

	private static HeroManger instance;
	private Dictionary<int, HeroData> _heroDatas;

	public static HeroManger getInstance()
	{
		if(instance == null)
		{
			instance = new HeroManger();
		}
		return instance;
	}

	public void load()
	{
		if(_heroDatas != null)
			return;
		_heroDatas = new Dictionary<int, HeroData>();
		TextAsset text = (TextAsset)Resources.Load(DATA_PATH, typeof(TextAsset));
		foreach(HeroData data in JsonMapper.ToObject<HeroData[]>(text.text))
		{
			_heroDatas[data.id] = data;
		}
	}

	/// <summary>
	/// Null for an id the table does not hold.
	/// </summary>
	public HeroData getHeroData(int id)
	{
		HeroData data;
		_heroDatas.TryGetValue(id, out data);
		return data;
	}
}
