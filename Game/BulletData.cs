using UnityEngine;

/// <summary>
/// Hero bullet row (Data/bullet): type is HeroBulletControlBase.type; -1 until loaded.
/// </summary>
public class BulletData
{
	public int type = -1;
	public int atk = -1;
}
