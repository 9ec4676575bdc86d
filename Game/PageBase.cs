using UnityEngine;

/// <summary>
/// Base page: showing activates the object and then runs pageInit, so every show resets the page
/// state.
/// </summary>
public class PageBase : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 打开此界面
    /// </summary>
    public virtual void setPageShow()
    {
        NGUITools.SetActive(gameObject, true);

        pageInit();
    }

    /// <summary>
    /// 关闭此界面
    /// </summary>
    public virtual void setPageHide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// 初始化此界面
    /// </summary>
    public virtual void pageInit()
    {

    }
}
