using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 子弹数据: the hero bullet table, Resources/Data/bullet.json, by bullet type.
/// </summary>
public class BulletManger
{
	private const string DATA_PATH = "Data/bullet";

	private static BulletManger instance;
	private Dictionary<int, BulletData> _bulletDatas;

	public static BulletManger getInstance()
	{
		if(instance == null)
		{
			instance = new BulletManger();
		}
		return instance;
	}

	public void load()
	{
		if(_bulletDatas != null)
			return;
		_bulletDatas = new Dictionary<int, BulletData>();
		TextAsset text = (TextAsset)Resources.Load(DATA_PATH, typeof(TextAsset));
		foreach(BulletData data in JsonMapper.ToObject<BulletData[]>(text.text))
		{
			_bulletDatas[data.type] = data;
		}
	}

	/// <summary>
	/// Null for a type the table does not hold.
	/// </summary>
	public BulletData getBulletData(int type)
	{
		BulletData data;
		_bulletDatas.TryGetValue(type, out data);
		return data;
	}
}
