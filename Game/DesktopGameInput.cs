using UnityEngine;

/// <summary>
/// 遊戲輸入（桌面版）
/// </summary>
public class DesktopGameInput : IGameInput
{
    /// <summary>
    /// 詢問目前是否為按下狀態
    /// </summary>
    /// <value><c>true</c> if this instance is click down; otherwise, <c>false</c>.</value>
    public bool IsClickDown
    {
        // Button 0 is the left mouse button. Down and Up are true only on the frame the state
        // changes; GetMouseButton is true on every frame it is held.
        get { return Input.GetMouseButtonDown(0);  }
    }

    /// <summary>
    /// 詢問目前是否為放開「按下狀態」
    /// </summary>
    /// <value><c>true</c> if this instance is click up; otherwise, <c>false</c>.</value>
    public bool IsClickUp
    {
        get { return Input.GetMouseButtonUp(0); }
    }

    /// <summary>
    /// 詢問目前是否維持「按下狀態」
    /// </summary>
    /// <value><c>true</c> if this instance is clicking; otherwise, <c>false</c>.</value>
    public bool IsClicking
    {
        get { return Input.GetMouseButton(0); }
    }

    /// <summary>
    /// 詢問目前的的滑鼠位置（如果「有」的話）
    /// </summary>
    /// <value>The mouse position.</value>
    public Vector3 MousePosition
    {
        get { return Input.mousePosition; }
    }

    /// <summary>
    /// 詢問目前是否要經由「觸碰事件」回傳訊息
    /// </summary>
    /// <value><c>true</c> if this instance has touch; otherwise, <c>false</c>.</value>
    public bool HasTouch
    {
        // The mouse always counts as one touch point, whether or not a button is held.
        get { return true; }
    }

    /// <summary>
    /// 詢問目前有「幾個觸碰點」
    /// </summary>
    /// <value>The touch count.</value>
    public int TouchCount
    {
        get { return 1; }
    }
}
