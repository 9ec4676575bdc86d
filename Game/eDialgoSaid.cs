//主角说话标志
public enum eDialgoSaid
{
	/// <summary>
	/// one is 0 and two is 1; the default is one.
	/// </summary>
	one,//第一个主角说话标志
	two//第二个主角说话标志
}
