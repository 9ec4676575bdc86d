/*
 * Shows a button in one of several exclusive looks by turning its seven child objects on or off:
 * four wing animations and three sprites. The isLocked flag starts true and decides whether
 * showBut and hideBut use the lock variants or the normal variants. So setIsLocked must come
 * before those calls to take effect. ID is only stored for callers to read back.
 */
using UnityEngine;

public class ButItemUIMode : MonoBehaviour
{
    public SkeletonAnimation SeAniLeft;//出现状态左翅膀闪烁动画
    public SkeletonAnimation SeAniRight;//出现状态右翅膀闪烁动画
    public SkeletonAnimation LockSeAniLeft;//倒置状态左翅膀闪烁动画
    public SkeletonAnimation LockSeAniRight;//倒置状态右翅膀闪烁动画
    public UISprite SeSp;//出现状态贴图
    public UISprite UnSeSp;//隐藏状态贴图
    public UISprite LockSp;//倒置状态贴图
    public int ID;//道具id 

    /// <summary>
    /// Starts as true, so showBut draws the lock look until setIsLocked(false) is called.
    /// </summary>
    private bool isLocked = true;//按钮是否是锁住状态

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only stores the flag and does not redraw anything already shown, so call showBut or hideBut
    /// afterwards.
    /// </summary>
    public void setIsLocked(bool value)
    {
        isLocked = value;
    }

    public void setID(int value)
    {
        ID = value;
    }

    public int getID()
    {
        return ID;
    }

    /// <summary>
    /// Each state method sets all seven objects explicitly, so any state can follow any other
    /// without leftover visuals.
    /// </summary>
    public void showNormalState() //设置为出现状态
    {
        SeAniLeft.gameObject.SetActive(true);//出现状态左翅膀闪烁动画
        SeAniRight.gameObject.SetActive(true);//出现状态右翅膀闪烁动画
        LockSeAniLeft.gameObject.SetActive(false);//倒置状态左翅膀闪烁动画
        LockSeAniRight.gameObject.SetActive(false);//倒置状态右翅膀闪烁动画
        SeSp.gameObject.SetActive(true);//出现状态贴图
        UnSeSp.gameObject.SetActive(false);//隐藏状态贴图
        LockSp.gameObject.SetActive(false);//倒置状态贴图
    }

    public void hideNormalState()//设置为隐藏状态
    {
        SeAniLeft.gameObject.SetActive(false);//出现状态左翅膀闪烁动画
        SeAniRight.gameObject.SetActive(false);//出现状态右翅膀闪烁动画
        LockSeAniLeft.gameObject.SetActive(false);//倒置状态左翅膀闪烁动画
        LockSeAniRight.gameObject.SetActive(false);//倒置状态右翅膀闪烁动画
        SeSp.gameObject.SetActive(false);//出现状态贴图
        UnSeSp.gameObject.SetActive(true);//隐藏状态贴图
        LockSp.gameObject.SetActive(false);//倒置状态贴图
    }


    public void showLockState()//设置为倒置状态 
    {
        SeAniLeft.gameObject.SetActive(false);//出现状态左翅膀闪烁动画
        SeAniRight.gameObject.SetActive(false);//出现状态右翅膀闪烁动画
        LockSeAniLeft.gameObject.SetActive(true);//倒置状态左翅膀闪烁动画
        LockSeAniRight.gameObject.SetActive(true);//倒置状态右翅膀闪烁动画
        SeSp.gameObject.SetActive(false);//出现状态贴图
        UnSeSp.gameObject.SetActive(false);//隐藏状态贴图
        LockSp.gameObject.SetActive(true);//倒置状态贴图
    }

    /// <summary>
    /// Unlike hideNormalState, which swaps to UnSeSp, this keeps LockSp visible and only stops the
    /// lock wing animations.
    /// </summary>
    public void hideLockState()//设置为倒置隐藏状态 
    {
        SeAniLeft.gameObject.SetActive(false);//出现状态左翅膀闪烁动画
        SeAniRight.gameObject.SetActive(false);//出现状态右翅膀闪烁动画
        LockSeAniLeft.gameObject.SetActive(false);//倒置状态左翅膀闪烁动画
        LockSeAniRight.gameObject.SetActive(false);//倒置状态右翅膀闪烁动画
        SeSp.gameObject.SetActive(false);//出现状态贴图
        UnSeSp.gameObject.SetActive(false);//隐藏状态贴图
        LockSp.gameObject.SetActive(true);//倒置状态贴图
    }

    /// <summary>
    /// Example: after setIsLocked(false), this turns on SeSp and both normal wing animations and
    /// turns everything else off.
    /// </summary>
    public void showBut()//显示按钮
    {
        if (isLocked)
        {
            showLockState();
        }
        else
        {
            showNormalState();
        }
    }

    public void hideBut()//隐藏按钮
    {
        if (isLocked)
        {
            hideLockState();
        }
        else
        {
            hideNormalState();
        }
    }

    /// <summary>
    /// Turns off all seven objects whatever isLocked holds, so nothing of the button stays visible.
    /// </summary>
    public void disappearBut()//隐藏按钮并消失
    {
        SeAniLeft.gameObject.SetActive(false);//出现状态左翅膀闪烁动画
        SeAniRight.gameObject.SetActive(false);//出现状态右翅膀闪烁动画
        LockSeAniLeft.gameObject.SetActive(false);//倒置状态左翅膀闪烁动画
        LockSeAniRight.gameObject.SetActive(false);//倒置状态右翅膀闪烁动画
        SeSp.gameObject.SetActive(false);//出现状态贴图
        UnSeSp.gameObject.SetActive(false);//隐藏状态贴图
        LockSp.gameObject.SetActive(false);//倒置状态贴图
    }
}
