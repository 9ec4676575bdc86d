//僚机种类
public enum ePropWingPlaneType
{
	/// <summary>
	/// normal comes last with value 3, after the numbered wing plane types.
	/// </summary>
	one,
	two,
	three,
	normal
}
