/*
 * Lets the player place a map mark. SelectMark stores the mark, works out its screen offsets,
 * starts the aim at screen center and pops a team range tag sized by the mark's radius. dragSkill
 * keeps the aim within 12.5% of the screen size from center. RefreshRemark casts the offset aim
 * point to the ground and moves the tag and op bar only when the rounded cell changes. While the
 * aim sits at that limit, InertiaDragMarkTask pans the camera each frame, and ConfirmMark hands
 * the cell to the battle window. OpSerialize rises on each select, drag start, drag end and clear,
 * and each task stops once it no longer matches its serial.
 */
using GarvaFen;
using UnityEngine;


public class WCGUseMark : WCGSingleton<WCGUseMark>
{
    private DLMapPos _m_vHitPos = new DLMapPos();

    private int _m_iOpSerialize;
    private _AWCGBasicRangeTagMono _m_sRangeTag;
    private float _m_fHorazontalOffset;
    private float _m_fVerticalOffset;
    private WCGBattleRemarkRefObj _m_sRemarkObj;
    private Vector2 _m_vScreenPos;
    private bool _m_bIsRangeShow;
    private DLMapPos _m_vCreatePoint = new DLMapPos();
    private float _m_tempValue;


    public GameObject SkillGo { get { return (null == _m_sRangeTag) ? null : _m_sRangeTag.gameObject; } }
    public Vector2 screenPos { get { return _m_vScreenPos; } }
    public int OpSerialize { get { return _m_iOpSerialize; } }

    /// <summary>
    /// The prompt is returned to its pool after the configured show time divided by 1000, whether
    /// or not the icon texture has loaded.
    /// </summary>
    public void showBattleRemarkPrompt(Vector3 _pos, WCGGSpriteIndex _skillIcon , EWCGMapRemark _remarkType)
    {
        WCGBattleRemarkPromptMono battleRemarkPrompt = WCGGameCommonInfo.instance.popBattleRemarkPromptItem(_remarkType);
        if (null == battleRemarkPrompt)
        {
            return;
        }
        battleRemarkPrompt.init(_pos, _skillIcon);
        WCGGSpriteResCore.instance.loadObj(_skillIcon.mainId, _skillIcon.subId, battleRemarkPrompt._onTextureLoaded);
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            WCGGameCommonInfo.instance.pushbackBattleRemarkPrompt(_remarkType, battleRemarkPrompt);
        }), WCGSingleton<WCGRefCoreMgr>.instance.general.battle_remark_show_time / 1000f);
    }

    /// <summary>
    /// 范围表现的显示控制
    /// </summary>
    public void rangTagShowDeal(bool _isShow)
    {
        // With no tag held, the show flag stays as it was, and RefreshRemark still gates on it.
        if (null == _m_sRangeTag)
        {
            return;
        }
        _m_bIsRangeShow = _isShow;
        ALUGUICommon.setGameObjEnable(_m_sRangeTag, _isShow);
    }

    public void SelectMark(WCGBattleRemarkRefObj _remark)
    {
        _m_sRemarkObj = _remark;
        if (null != _m_sRemarkObj)
        {
            // The offsets use the screen size at selection; GetPos applies them only while a mark
            // is selected.
            _m_fHorazontalOffset = _m_sRemarkObj.horizontal_off_set * Screen.width;
            _m_fVerticalOffset = _m_sRemarkObj.vertical_off_set * Screen.height;
        }
        _m_vScreenPos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        _m_vHitPos.set(-100, -100);
        // A new tag is popped only when the battle bar has a skill sub-window list and none is
        // held.
        if (null != WCGGGUIWndBattleBar.instance.SkillSubWndList && null == _m_sRangeTag)
        {
            _m_sRangeTag = WCGGameCommonInfo.instance.popTeamSkillRangeTag();
        }

        // The show flag turns true only here; without a tag or mark it keeps its prior value, and
        // when false RefreshRemark moves neither the tag nor the op bar.
        if (null != _m_sRangeTag && null != _m_sRemarkObj)
        {
            _m_sRangeTag.setWidth(_m_sRemarkObj.radius / 100f);
            _m_bIsRangeShow = true;
        }
        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        AddOpSerialize();
        ALMonoTaskMgr.instance.addNextFrameTask(new InertiaMarkSlectShowTask(_m_iOpSerialize));
        RefreshRemark();
    }

    /// <summary>
    /// Bumping the serial stops any earlier drag task before a new one starts; EndDragSkill's bump
    /// stops it.
    /// </summary>
    public void StartDragSkill()
    {
        AddOpSerialize();
        ALMonoTaskMgr.instance.addNextFrameTask(new InertiaDragMarkTask(_m_iOpSerialize));
    }

    public void EndDragSkill()
    {
        AddOpSerialize();
    }

    /// <summary>
    /// Example with a 1000-pixel width: center 500 and limit 125 keep x in [375, 625], so a pointer
    /// at 700 becomes 625. That edge value meets the inertia task's &gt;= test and starts panning.
    /// </summary>
    public void dragSkill(Vector2 _screenPos)
    {
        _m_vScreenPos = _screenPos;
        _m_tempValue = _m_vScreenPos.x - Screen.width * 0.5f;
        if (_m_tempValue > Screen.width * 0.125f)
        {
            _m_vScreenPos.x = Screen.width * 0.5f + Screen.width * 0.125f;
        }
        else if (_m_tempValue < -Screen.width * 0.125f)
        {
            _m_vScreenPos.x = Screen.width * 0.5f - Screen.width * 0.125f;
        }
        _m_tempValue = _m_vScreenPos.y - Screen.height*0.5f;
        if (_m_tempValue > Screen.height * 0.125f)
        {
            _m_vScreenPos.y = Screen.height * 0.5f + Screen.height * 0.125f;
        }
        else if (_m_tempValue < -Screen.height * 0.125f)
        {
            _m_vScreenPos.y = Screen.height * 0.5f - Screen.height * 0.125f;
        }
        RefreshRemark();
    }

    public void AddOpSerialize()
    {
        ++_m_iOpSerialize;
    }

    public void RefreshRemark()
    {
        if (!_m_bIsRangeShow)
        {
            return;
        }
        Vector3 pos = GetPos(_m_vScreenPos);
        int px = DLCommon.roundToInt(pos.x);
        int pz = DLCommon.roundToInt(pos.z);
        if (_m_vHitPos.equals(px, pz))
        {
            return;
        }
        _m_vHitPos.set(px, pz);
        _m_vCreatePoint.set(px, pz);
        if (null != _m_sRangeTag)
        {
            _m_sRangeTag.setPos(_m_vCreatePoint.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
        }
        WCGGGUIWndUseMarkOpBar.instance.setWndPosByWorldPos(_m_vCreatePoint.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
    }

    private Vector3 GetPos(Vector2 _screenPos)
    {
        if (_m_sRemarkObj != null)
        {
            _screenPos.x += _m_fHorazontalOffset;
            _screenPos.y += _m_fVerticalOffset;
        }
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        return WCGCommon.castGround(ray);
    }

    /// <summary>
    /// Unlike dragSkill, this does not clamp the position.
    /// </summary>
    public void onDragScreenPos(Vector2 _screenPos)
    {
        if (_m_vScreenPos.x == _screenPos.x && _m_vScreenPos.y == _screenPos.y)
        {
            return;
        }
        _m_vScreenPos = _screenPos;
        RefreshRemark();
    }

    /// <summary>
    /// Pans the camera by the world gap between the ground hits of the new and current points;
    /// _m_vScreenPos itself is unchanged.
    /// </summary>
    public void MoveScreenPosToByCamera(Vector2 _screenPos)
    {
        if (_m_vScreenPos.x == _screenPos.x && _m_vScreenPos.y == _screenPos.y)
        {
            return;
        }
        WCGSingleton<WCGBattleCameraControl>.instance.MoveDelta(GetPos(_screenPos) - GetPos(_m_vScreenPos));
    }
    
    /// <summary>
    /// Sends the last refreshed cell, which ClearSelect does not reset.
    /// </summary>
    public bool ConfirmMark()
    {
        if (null == _m_sRemarkObj)
        {
            return false;
        }
        WCGGGUIWndBattle.instance.onDragClickMiniMapWithV3(_m_vCreatePoint.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map));
        return true;
    }

    /// <summary>
    /// The show flag and last cell stay as they are.
    /// </summary>
    public void ClearSelect()
    {
        AddOpSerialize();
        _m_sRemarkObj = null;

        WCGGameCommonInfo.instance.pushbackTeamSkillRangeTag(_m_sRangeTag);
        _m_sRangeTag = null;
    }
}
/// <summary>
/// Each frame the aim point is shifted back toward center by screen size times frame time over 3.
/// For example, 1200 pixels at 0.016 s moves 6.4 pixels, and the camera pans by the matching ground
/// gap.
/// </summary>
public class InertiaDragMarkTask : _IALBaseMonoTask
{
    private int _m_iSerialize;
    private Vector2 _m_tempMoveCameraPos;
    private float _m_tempValue;

    public InertiaDragMarkTask(int _serialize)
    {
        _m_iSerialize = _serialize;
    }

    public void deal()
    {
        if (_m_iSerialize != WCGSingleton<WCGUseMark>.instance.OpSerialize)
        {
            return;
        }

        _m_tempMoveCameraPos = WCGSingleton<WCGUseMark>.instance.screenPos;
        _m_tempValue = WCGSingleton<WCGUseMark>.instance.screenPos.x - Screen.width * 0.5f;
        if (_m_tempValue >= Screen.width * 0.125f)
        {
            _m_tempMoveCameraPos.x -= Screen.width * Time.unscaledDeltaTime / 3f;
        }
        else if (_m_tempValue <= -Screen.width * 0.125f)
        {
            _m_tempMoveCameraPos.x += Screen.width * Time.unscaledDeltaTime / 3f;
        }
        _m_tempValue = WCGSingleton<WCGUseMark>.instance.screenPos.y - Screen.height * 0.5f;
        if (_m_tempValue >= Screen.height * 0.125f)
        {
            _m_tempMoveCameraPos.y -= Screen.height * Time.unscaledDeltaTime / 3f;
        }
        else if (_m_tempValue <= -Screen.height * 0.125f)
        {
            _m_tempMoveCameraPos.y += Screen.height * Time.unscaledDeltaTime / 3f;
        }
        WCGSingleton<WCGUseMark>.instance.MoveScreenPosToByCamera(_m_tempMoveCameraPos);
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}

/// <summary>
/// Re-queues itself each frame and calls chgTeamSkillSelectShow while its serial equals
/// WCGUseSkill's OpSerialize.
/// </summary>
public class InertiaMarkSlectShowTask : _IALBaseMonoTask
{
    private int _m_iSerialize;

    public InertiaMarkSlectShowTask(int _serialize)
    {
        _m_iSerialize = _serialize;
    }

    public void deal()
    {
        if (_m_iSerialize != WCGUseSkill.instance.OpSerialize)
        {
            return;
        }

        WCGUseSkill.instance.chgTeamSkillSelectShow();
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
