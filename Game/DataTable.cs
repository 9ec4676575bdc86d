using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 数据表: the rows of a table under Resources/Data (a JSON array), by the key each row gives; loaded
/// once.
/// </summary>
public class DataTable<T>
{
	private Dictionary<int, T> _rows;

	public void load(string path, System.Func<T, int> key)
	{
		if(_rows != null)
			return;
		_rows = new Dictionary<int, T>();
		TextAsset text = (TextAsset)Resources.Load(path, typeof(TextAsset));
		foreach(T row in JsonMapper.ToObject<T[]>(text.text))
		{
			_rows[key(row)] = row;
		}
	}

	/// <summary>
	/// Default (null) for a key the table does not hold.
	/// </summary>
	public T get(int id)
	{
		T row;
		_rows.TryGetValue(id, out row);
		return row;
	}
}
