//相机状态
public enum eCamera_State
{
	/// <summary>
	/// Numbering starts at 1, so a default eCamera_State (0) is none of these.
	/// </summary>
	camera_normal=1,//相机方式一
	camera_move,//相机方式二
	camera_pause,//相机方式三
}
