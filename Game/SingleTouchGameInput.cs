using UnityEngine;


/// <summary>
/// 遊戲輸入（手機版）
/// </summary>
public class SingleTouchGameInput : IGameInput
{
    /// <summary>
    /// 詢問目前是否為按下狀態
    /// </summary>
    /// <value><c>true</c> if this instance is click down; otherwise, <c>false</c>.</value>
    public bool IsClickDown
    {
        // All three click checks need exactly one touch, so two or more fingers read as no click.
        get { return Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began; }
    }

    /// <summary>
    /// 詢問目前是否為放開「按下狀態」
    /// </summary>
    /// <value><c>true</c> if this instance is click up; otherwise, <c>false</c>.</value>
    public bool IsClickUp
    {
        get { return Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended; }
    }

    /// <summary>
    /// 詢問目前是否維持「按下狀態」
    /// </summary>
    /// <value><c>true</c> if this instance is clicking; otherwise, <c>false</c>.</value>
    public bool IsClicking
    {
        get { return Input.touchCount == 1 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved); }
    }

    /// <summary>
    /// 詢問目前的的滑鼠位置（如果「有」的話）
    /// </summary>
    /// <value>The mouse position.</value>
    public Vector3 MousePosition
    {
        get 
        {
            // With no touch, or more than one, this falls back to the mouse position.
            if (Input.touchCount == 1)
                return Input.GetTouch(0).position;
            else
                return Input.mousePosition;
        }
    }

    /// <summary>
    /// 詢問目前是否要經由「觸碰事件」回傳訊息
    /// </summary>
    /// <value><c>true</c> if this instance has touch; otherwise, <c>false</c>.</value>
    public bool HasTouch
    {
        // Unlike the click checks, this is true for any number of touches.
        get { return Input.touchCount > 0; }
    }

    /// <summary>
    /// 詢問目前有「幾個觸碰點」
    /// </summary>
    /// <value>The touch count.</value>
    public int TouchCount
    {
        get { return Input.touchCount; }
    }
}
