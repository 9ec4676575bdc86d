/*
 * Lazily creates one input implementation on the first read of Input: the touch version on iPhone
 * or Android players and the mouse version elsewhere. Every later read returns that same instance.
 */
using UnityEngine;


/// <summary>
/// 處理遊戲輸入
/// </summary>
public static class GameControl
{
    /// <summary>
    /// 目前遊戲輸入設備代理
    /// </summary>
    private static IGameInput _gameInput; 

    /// <summary>
    /// 遊戲輸入設備代理
    /// </summary>
    public static IGameInput Input
    {
        get
        {
            if (_gameInput == null)
                Initialize();

            return _gameInput; 
        }
    }

    /// <summary>
    /// 遊戲輸入設備代理初始化
    /// </summary>
    private static void Initialize()
    {
        if (PlatformUtil.IsTouchDevice)
            _gameInput = new SingleTouchGameInput();
        else
            _gameInput = new DesktopGameInput();
    }
}
