/*
 * Shows a one-shot Spine unlock animation in a lazily created singleton page and closes the page
 * when that animation finishes. Each play method activates the skeleton object and starts a
 * non-looping clip on track 0. Start subscribes BossAnimationComplete to the skeleton's Complete
 * event, which closes the page when the finished clip's name matches either name field.
 */
using UnityEngine;
/// <summary>
///
///解锁提示窗口
///  
/// </summary>
/// 
public class LockDialogPage : UIBase<LockDialogPage>
{

    private static LockDialogPage _instance;
    public SkeletonAnimation _lockAnimation;

    /// <summary>
    /// These values must equal the clip names passed in the play methods, or finishing a clip will
    /// not close the page.
    /// </summary>
    public string LOCKANIMATION_EASY = "jiesuo01";
    public string LOCKANIMATION_NORMAL = "jiesuo02";
    


    

    public static LockDialogPage getInstacne
    {
        get
        {
            if (_instance == null)
            {
                GameObject _prefab = Resources.Load("gameUIPrefab/LockDialogPage") as GameObject;
                GameObject Management = Instantiate(_prefab) as GameObject;
                _instance = Management.GetComponent<LockDialogPage>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 打开此界面
    /// </summary>
    public void openPage()
    {
      



        
    }


    public void playPassEASY()
    {
        _lockAnimation.gameObject.SetActive(true);
        _lockAnimation.gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "jiesuo01", false);
    }

    public void playPassNORMAL()
    {
        _lockAnimation.gameObject.SetActive(true);
        _lockAnimation.gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "jiesuo02", false);
    }

    /// <summary>
    /// Plays the same clip as playPassEASY; playPayFail likewise plays playPassNORMAL's clip.
    /// </summary>
    public void playPaySucceed()
    {
        _lockAnimation.gameObject.SetActive(true);
        _lockAnimation.gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "jiesuo01", false);
    }
    public void playPayFail()
    {
        _lockAnimation.gameObject.SetActive(true);
        _lockAnimation.gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "jiesuo02", false);
    }

    /// <summary>
    /// 关闭此界面
    /// </summary>
    public void closePage()
    {
        Close();
    }


    void Start()
    {
        
        _lockAnimation.state.Complete +=  new System.EventHandler<Spine.CompleteArgs>(BossAnimationComplete);

        
    }

    void Update()
    {


    }

    //每个动画完成后
    public virtual void BossAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        // Compares against the skeleton's current animation name; a clip named in neither field
        // leaves the page open.
        if (LOCKANIMATION_EASY.Equals(_lockAnimation.animationName))
        {
            Close();
            return;
        }

        if (LOCKANIMATION_NORMAL.Equals(_lockAnimation.animationName))
        {
            Close();
            return;
        }

    }
}
