//游戏世界状态
public enum eGame_World_State
{
	/// <summary>
	/// Numbering starts at 1, so default(eGame_World_State) is 0 and matches no member.
	/// </summary>
	normal = 1,								//普通
	pause,									//暂停
	win,									//win状态
	lose,									//输了人物死亡
	playing,
	dialogue,								//对话界面
	begin,									//开始
	over,								//游戏结束
	pause_to_game,						//从暂停到游戏
	cameraEffect ,							//相机特效
	winDelayTime,
	ui,
	payItemBackGame,
};
