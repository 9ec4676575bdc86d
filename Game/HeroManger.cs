using UnityEngine;

/// <summary>
/// 英雄数据: the hero table, Resources/Data/hero.json, by plane id.
/// </summary>
public class HeroManger
{
	private const string DATA_PATH = "Data/hero";

	private static HeroManger instance;
	private DataTable<HeroData> _heroDatas = new DataTable<HeroData>();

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
		_heroDatas.load(DATA_PATH, data => data.id);
	}

	/// <summary>
	/// Null for an id the table does not hold.
	/// </summary>
	public HeroData getHeroData(int id)
	{
		return _heroDatas.get(id);
	}
}
