using UnityEngine;

/// <summary>
/// 
/// 游戏开始
/// 
/// 当你游戏开始后皆有此页面出现在屏幕
/// </summary>
public class LoadingPage : PageBase
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // ENTER is polled every frame; each frame it reports pressed reopens the fighter page.
        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Fighter_Page);
        }
    }
}
