//PlayerAnimation:玩家动画的种类
public enum PlayerAnimation
{
	/// <summary>
	/// player1Bar is 0; the last member, BossHPProgressBar, is 4.
	/// </summary>
	player1Bar,  //玩家1血条
    player1ScoreBar,//玩家1分数显示模型
	player2Bar,  //玩家2血条
    player2ScoreBar,//玩家2分数显示模型
	BossHPProgressBar, //Boss血条
}
