//飞机状态
public enum ePlaneState
{
	/// <summary>
	/// Starts at 1, so a default zero value matches no named state.
	/// </summary>
	normal = 1,
	super,
};
