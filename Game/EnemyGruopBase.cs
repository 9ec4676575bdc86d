/*
 * Base behaviour for one plane in a screen-filling enemy group. StartBoss picks the entry: linear
 * groups wait out their per-plane delay in updateBase before entering. Other types enter at once
 * and record their offset from _offsetObj or the main plane, which getUpdatePaths adds to path
 * points so followers keep formation. Entry, phase one and phase two each run an iTween move along
 * a path controller's points, naming callbacks that move on to the next phase. After startParty
 * the plane stops tweening, spends one update in STATE_PREPARE_PARTY_START, then flies a randomly
 * chosen party path and is destroyed at its end.
 */
using UnityEngine;

// 屏幕雨群敌机 基类
public class EnemyGruopBase: EnemyBase
{

    public enum GroupType
    {
        linear,
        normally
    };

    /// <summary>
    /// The start state delays the switch to STATE_PREPARE_PARTY, and the move it triggers, until
    /// the next updateBase instead of running it inside startParty.
    /// </summary>
    public const int STATE_PREPARE_PARTY_START = 120;
    public const int STATE_PREPARE_PARTY = 121;

    GameObject _mainPlane;
    protected float _delayStartTime;
    bool _isMain;
    GroupType _gtype;

    // 集结点
    Transform _partyPathRightUp;
    Transform _partyPathRightDown;
    Transform _partyPathLeftUp;
    Transform _partyPathLeftDown;

    public float _partyMoveTime=4;
    public void setPartyMoveTime(float time)
    {
        _partyMoveTime = time;
    }


	public GameObject _offsetObj;
	/// <summary>
	/// Set in StartBoss only for non-linear types; stays zero otherwise.
	/// </summary>
	Vector3 _offsetPos;




    public void setDelayStartTime(float time)
    {
        _delayStartTime = time;
    }

    // 设置 主飞机
    public void setMainPlaneObj(GameObject obj)
    {
        _mainPlane = obj;
    }

    public void setIsMain(bool isMain)
    {
        _isMain = isMain;
    }

    public bool isMainPlane()
    {
        return _isMain;
    }

    // 设置 类型
    public void setGroupType(GroupType t)
    {
        _gtype = t;
    }


    public override void changeState(int state)
    {
        base.changeState(state);

        if (_state == STATE_PREPARE_PARTY_START)
        {
            return;
        }

        if (_state == STATE_PREPARE_PARTY)
        {
            iTween.Stop(this.gameObject);
            startPartyMove();
            return;
        }
    }

    public override void StartBoss()
    {
        if (_gtype == GroupType.linear)
        {
            changeState(STATE_PREPARE_START_DELAY_TIME);
            return;
        }
        changeState(STATE_PREPARE_IN_SCENE);

        // _offsetObj takes precedence over the main plane; the main plane has no main plane
        // reference, so without _offsetObj its offset stays zero.
        if(_offsetObj != null)
        {
            _offsetPos = this.transform.position - this._offsetObj.transform.position;
            return;
        }

		if (_mainPlane != null) {
			_offsetPos =this.transform.position - this._mainPlane.transform.position;
			return;
		}

    }

    public override void StartBase()
    {
        base.StartBase();
    }

    /// <summary>
    /// Adds the offset into the passed array in place and returns that same array; linear groups,
    /// and planes with neither reference, get the points unchanged.
    /// </summary>
    Vector3[] getUpdatePaths(Vector3[] paths)
    {
        if (_gtype == GroupType.linear)
        {
            return paths;
        }

        if (_mainPlane == null && _offsetObj==null)
        {
            return paths;
        }

        for (int i = 0; i < paths.Length; i++)
        {
            paths[i] += _offsetPos;
        }

        return paths;
    }

    public override void updateBase()
    {
        base.updateBase();

        // 线性开始
        if (_state == STATE_PREPARE_START_DELAY_TIME)
        {
            // Counts down the delay set by the activator; the plane enters on the first update
            // where it reaches zero or below.
            _delayStartTime -= Time.deltaTime;
            if (_delayStartTime <= 0)
            {
                changeState(STATE_PREPARE_IN_SCENE);
            }
            return;
        }


        if (_state == STATE_PREPARE_PARTY_START)
        {
            changeState(STATE_PREPARE_PARTY);
            return;
        }
    }
    //  入场
    public override void startInScene()
    {
        startInSceneAction();

        iTweenPathController pathController = inScenePathController.GetComponent<iTweenPathController>();
        Vector3[] path = pathController.getPaths();

        BossBase.StarMoveTo(this.gameObject, getUpdatePaths(path), false, _isOrienttopath, inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");
    }


    // 一阶段
    public override void startBattle1()
    {
        startLauncher1();
        startBattle1Action();

        iTweenPathController pathController = battle1PathController.GetComponent<iTweenPathController>();
        Vector3[] path = pathController.getPaths();

        BossBase.StarMoveTo(this.gameObject, getUpdatePaths(path), false, _isOrienttopath, battle1PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "battle1End");
    }


    // 二阶段
    public override void startBattle2()
    {
        // With no phase-two path, phase two ends at once, which destroys the plane unless _outTime
        // is positive.
        if (battle2PathController == null)
        {
            battle2End();
            return;
        }

        startOutTime();
        startBattle2Action();

        iTweenPathController pathController = battle2PathController.GetComponent<iTweenPathController>();
        Vector3[] path = pathController.getPaths();

        iTween.LoopType lp = iTween.LoopType.none;

        // With a positive _outTime the path loops instead of playing once, and battle2End does not
        // destroy the plane in that case.
        if (_outTime > 0)
        {
            lp = iTween.LoopType.loop;
        }
        BossBase.StarMoveTo(this.gameObject, getUpdatePaths(path), false, _isOrienttopath, battle2PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, lp, "iTweenStart", "battle2End");
    }

    public override void battle2End()
    {
        if (_outTime > 0)
        {
            return;
        }
        destroyPlane();
    }

    //  集结点

    public void setPartyPathRightUp(Transform rightUp)
    {
        _partyPathRightUp = rightUp;
    }
    public void setPartyPathRightDown(Transform rightDown)
    {
        _partyPathRightDown = rightDown;
    }

    public void setPartyPathLeftUp(Transform leftUp)
    {
        _partyPathLeftUp = leftUp;
    }

    public void setPartyPathLeftDown(Transform leftDown)
    {
        _partyPathLeftDown = leftDown;
    }

    public void startParty()
    {
        iTween.Stop(this.gameObject);
        changeState(STATE_PREPARE_PARTY_START);
    }

    private void startPartyMove()
    {
        // Picks one of four party paths from an integer in 0..999 scaled to 0..0.999. For example,
        // 300 gives 0.3, which falls in the second band and selects the right-down path. Each band
        // covers about a quarter of the values.
        int pathRandom = Random.Range(0, 1000);
        Vector3[] paths = null;

        float val = (float)pathRandom / 1000;

        if (val >= 0 && val <= 0.25f)
        {
            iTweenPathController pathController = _partyPathRightUp.GetComponent<iTweenPathController>();
            paths = pathController.getPaths();
        }
        else if (val > 0.25f && val <= 0.5f)
        {
            iTweenPathController pathController = _partyPathRightDown.GetComponent<iTweenPathController>();
            paths = pathController.getPaths();
        }
        else if (val > 0.5f && val <= 0.75f)
        {
            iTweenPathController pathController = _partyPathLeftDown.GetComponent<iTweenPathController>();
            paths = pathController.getPaths();
        }
        else if (val > 0.75f && val <= 1.0f)
        {
            iTweenPathController pathController = _partyPathLeftUp.GetComponent<iTweenPathController>();
            paths = pathController.getPaths();
        }

        if (paths == null)
        {
            return;
        }
        // Shifts the whole path so its first point sits at the plane's current position, then
        // jitters each later point by 0 to 5 units in x and y, so planes leaving together spread
        // apart.
        Vector3 offset = paths[0]-_thisTransform.position;
        for (int i = 0; i < paths.Length; i++)
        {
            paths[i] = paths[i] - offset;
            if (i == 0)
            {
                continue;
            }
            float offsetX = Random.Range(0f, 5f);
            float offsetY = Random.Range(0f, 5f);
            paths[i] += new Vector3(offsetX, offsetY, 0);
        }
        // Orient-to-path is forced on here regardless of _isOrienttopath; the tween calls
        // iTweenStart2 at its start and endPartyMove at its end.
        BossBase.StarMoveTo(this.gameObject, paths, false, true,_partyMoveTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart2", "endPartyMove");
    }

    public void endPartyMove()
    {
        destroyPlane();
    }

    public virtual void iTweenStart2()
    {
        // Passes the parent's world position to each iTween component on this object through
        // setParentOff.
        iTween[] comps = this.GetComponents<iTween>();
        foreach (iTween tween in comps)
        {
            tween.setParentOff( _thisTransform.parent.position);
        }
    }
}
