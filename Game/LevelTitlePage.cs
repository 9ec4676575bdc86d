/*
 * Shows a level-title banner whose sprite is picked from the current level index, then drops,
 * grows and fades it before closing and calling the countdown manager. The page is a lazily
 * created singleton loaded from a prefab. iTween completion callbacks chain the steps: openPage
 * starts the drop, AnimationEnd starts the scale and fade, and AnimationScaleEnd closes the page
 * and calls CallPlaneInScreen.
 */
using UnityEngine;
using System.Collections;

public class LevelTitlePage : UIBase<LevelTitlePage>
{
    private static LevelTitlePage _instance;


    public GameObject  _displayLevel;

    public UISprite _levelLabel;

    /// <summary>
    /// Sprite name for any level index outside 2 to 6; the other five fields map one to one onto
    /// indices 2 through 6 in getLevelName.
    /// </summary>
    string name1Str = "level_02";

    string name2Str = "level_03";

    string name3Str = "level_04";

    string name4Str = "level_05";

    string name5Str = "level_06";

    string name6Str = "level_07";

    /// <summary>
    /// Loads and instantiates the prefab on first access and returns the same component afterwards;
    /// once that object is destroyed, Unity's null comparison makes the next access load a new one.
    /// </summary>
    public static LevelTitlePage getInstacne
    {
        get
        {
            if (_instance == null)
            {
                GameObject _prefab = Resources.Load("gameUIPrefab/Level_Title_Page") as GameObject;
                GameObject Management = Instantiate(_prefab) as GameObject;
                _instance = Management.GetComponent<LevelTitlePage>();
            }
            return _instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        int level = GameMapManager.getInstance().GetCurrentLevelIndex();
        setLevelNum(level);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void openPage()
    {
        moveToPath(_displayLevel, "displayLevelDrop");
    }

    public void setLevelNum(int level)
    {
        _levelLabel.spriteName = getLevelName(level);

        // Resizes the widget to the native pixel size of the newly chosen sprite, so it is not
        // left at the previous sprite's dimensions.
        _levelLabel.MakePixelPerfect();
    }

    public string getLevelName(int level)
    {
        string _result = string.Empty;

        // Example: 4 returns name4Str, while 1, 7 or -1 fall to the default and return name1Str.
        switch (level)
        {
            case 2:
                _result = name2Str;
                break;
            case 3:
                _result = name3Str;
                break;
            case 4:
                _result = name4Str;
                break;
            case 5:
                _result = name5Str;
                break;
            case 6:
                _result = name6Str;
                break;

            default:
                _result = name1Str;
                break;
        }

        return _result;
    }


    void moveToPath(GameObject _gameObject, string _str)
    {
        Transform _obj = _gameObject.transform;

        iTweenPath tweenPath = gameObject.GetComponent<iTweenPath>();
        Vector3[] path = iTweenPath.GetPath("DropPath");
        Hashtable args = new Hashtable();
        args.Add("path", path);
        args.Add("time", 0.5);
        args.Add("movetopath", true);
        args.Add("looptype", iTween.LoopType.none);
        args.Add("easeType", iTween.EaseType.linear);
        // iTween calls AnimationEnd on this page's own object with _str as its argument, so the
        // method name string and the tag checked there must stay in step.
        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", _str);
        args.Add("oncompletetarget", gameObject);

        iTween.MoveTo(_obj.gameObject, args);

    }

    void AnimationEnd(string _value)
    {
        if (_value == "displayLevelDrop")
        {
            scaleToAni(_displayLevel);

            // Fades the banner to half opacity over one second, alongside the one-second scale to
            // double size.
            TweenAlpha.Begin(_displayLevel, 1, 0.5f);
        }

    }


    void scaleToAni(GameObject _gameObject)
    {
        Transform _obj = _gameObject.transform;

        Hashtable args = new Hashtable();
        args.Add("x", 2);
        args.Add("y", 2);
        args.Add("z", 2);      
        args.Add("time", 1);
        args.Add("movetopath", true);
        args.Add("looptype", iTween.LoopType.none);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("oncomplete", "AnimationScaleEnd");
        args.Add("oncompleteparams", "end");
        args.Add("oncompletetarget", gameObject);

        iTween.ScaleTo(_obj.gameObject, args);

    }

    void AnimationScaleEnd(string _value)
    {
        Close();

        GameCountDwonManager.getInstance.CallPlaneInScreen();
    }
}
