using UnityEngine;

/// <summary>
/// 子弹数据: the hero bullet table, Resources/Data/bullet.json, by bullet type.
/// </summary>
public class BulletManger
{
	private const string DATA_PATH = "Data/bullet";

	private static BulletManger instance;
	private DataTable<BulletData> _bulletDatas = new DataTable<BulletData>();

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
		_bulletDatas.load(DATA_PATH, data => data.type);
	}

	/// <summary>
	/// Null for a type the table does not hold.
	/// </summary>
	public BulletData getBulletData(int type)
	{
		return _bulletDatas.get(type);
	}
}
