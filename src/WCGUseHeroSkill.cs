/*
 * Drives the aiming of a hero skill. SelectSkill clears the last selection, stores the skill info,
 * pops a range ring sized by cast_range and a tracking indicator shaped by range_type, then starts
 * a per-frame task that keeps both on the actor's view position. The setSKillIndicator methods
 * turn touch or world input into a target offset and store the aimed world point. ConfirmUse fires
 * the skill there and then clears everything. Every select and clear bumps OpSerialize, which
 * stops any task started under an older value. Skill sizes are divided by 100 before they reach
 * the tags.
 */
using GarvaFen;
using UnityEngine;


public class WCGUseHeroSkill : WCGSingleton<WCGUseHeroSkill>
{
    private int _m_iOpSerialize;
    private WCGActorUseSkillInfo _m_siSkillInfo;
    private WCGHeroSkill _m_hsHeroSkill;
    private ActorSkillObj _m_soSkillObj;
    private WCGActorLogic _m_alActorLogic;
    private float _m_fHorazontalOffset;
    private float _m_fVerticalOffset;
    private Vector3 _m_vTrackingWorldPos;

    private _AWCGBasicRangeTagMono _m_sRangeTag;
    private _AWCGBasicRangeTagMono _m_sTrackTag;

    public int OpSerialize { get { return _m_iOpSerialize; } }
    public WCGActorUseSkillInfo skillInfo { get { return _m_siSkillInfo; } }

    public void cancelUseSkill(WCGActorLogic _actor)
    {
        // A cancel for any actor other than the one being aimed is ignored.
        if (_m_alActorLogic != _actor)
        {//控制的角色不需要变化
            return;
        }

        cancelCastSkill();
    }

    public void SelectSkill(WCGActorUseSkillInfo _skillInfo, bool _showOp, Vector2 _screenPos)
    {
        // Clearing first returns the old tags to their pools and bumps the serial, which stops the
        // previous refresh task.
        _clearSelect();

        if (null == _skillInfo || null == _skillInfo.actorLogic)
        {
            return;
        }
        _m_siSkillInfo = _skillInfo;
        _m_hsHeroSkill = _m_siSkillInfo.heroSkill;
        _m_alActorLogic = _m_siSkillInfo.actorLogic;
        _m_soSkillObj = _m_siSkillInfo.skillObj;

        // Without a skill object the info stays stored but no tags or task are made; the next
        // RefreshSkillPos clears it.
        if (null == _m_siSkillInfo || null == _m_siSkillInfo.skillObj)
        {
            return;
        }

        if (null == _m_sRangeTag)
        {
            _m_sRangeTag = WCGGameCommonInfo.instance.popSkillRangeTag();
        }

        if(null != _m_sRangeTag)
        {
            _m_sRangeTag.setWidth(_m_hsHeroSkill.cast_range / 100f);
        }

        if (null == _m_sTrackTag)
        {
            _m_sTrackTag = WCGGameCommonInfo.instance.popSkillIndicatorItem(_m_hsHeroSkill.range_type);
        }

        if (null != _m_sTrackTag)
        {
            _m_sTrackTag.setWidth(_m_hsHeroSkill.width / 100f);
            _m_sTrackTag.setLength(_m_hsHeroSkill.height / 100f);
            _m_sTrackTag.setAngle(_m_hsHeroSkill.angle);
            _m_sTrackTag.setTargetRelativePos(Vector3.zero, 0);
            // Limited shapes take their maximum width from height for LIMIT_RECT and from width
            // for LIMIT_SECTOR.
            if (EWCGEffectRangeType.LIMIT_RECT == _m_hsHeroSkill.range_type)
            {
                _m_sTrackTag.setLimitMode(true);
                _m_sTrackTag.setMaxWidth(_m_hsHeroSkill.height / 100f);
            }
            if (EWCGEffectRangeType.LIMIT_SECTOR == _m_hsHeroSkill.range_type)
            {
                _m_sTrackTag.setLimitMode(true);
                _m_sTrackTag.setMaxWidth(_m_hsHeroSkill.width / 100f);
            }
        }

        // The serial is bumped before the task is created, so the task holds the current value.
        AddOpSerialize();
        RefreshSkillPos();

        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.HERO_SKILL);
        if (_showOp)
        {
            WCGGGUIWndHeroSkill.instance.showWnd();
            WCGGGUIWndHeroSkill.instance.setRangeTagPos(_screenPos);
        }
        ALMonoTaskMgr.instance.addMonoTask(new HeroSkillRangeTagViewMonoTask(_m_iOpSerialize));
    }

    public void RefreshSkillPos()
    {
        // Any missing piece clears the whole selection, which also ends the refresh task through
        // the serial change.
        if (null == _m_siSkillInfo || null == _m_alActorLogic || null == _m_soSkillObj)
        {
            _clearSelect();
            return;
        }
        if (null != _m_sRangeTag)
        {
            _m_sRangeTag.setPos(_m_alActorLogic.ViewPos);
        }
        if (null != _m_sTrackTag && null != _m_sTrackTag.transform)
        {
            _m_sTrackTag.setPos(_m_alActorLogic.ViewPos);
        }
    }

    /// <summary>
    /// The offset is not clamped here, and the stored world point uses it before its y is replaced
    /// by the actor's view height for the indicator.
    /// </summary>
    public void setSKillIndicator(Vector3 _targetRelativePos)
    {
        if (null == _m_siSkillInfo || null == _m_alActorLogic || null == _m_soSkillObj)
        {
            return;
        }
        _m_vTrackingWorldPos = _m_alActorLogic.ViewPos + _targetRelativePos;
        _targetRelativePos.y = _m_alActorLogic.ViewPos.y;
        if (null != _m_sTrackTag)
        {
            _m_sTrackTag.setTargetRelativePos(_targetRelativePos, _m_siSkillInfo.heroSkill.cast_min_range / 100f);
            _m_sTrackTag.setForward(_targetRelativePos);
        }
    }

    public void setSKillIndicatorByWorldPos(Vector3 _worldPos)
    {
        if (null == _m_siSkillInfo || null == _m_alActorLogic || null == _m_soSkillObj)
        {
            return;
        }

        // Clamps the distance between the minimum and maximum cast range. Example: cast_range 500
        // gives 5 units, so a target 10 units away is scaled to 5; cast_min_range 100 gives 1, so
        // a target 0.5 away is pushed out to 1.
        Vector3 targetRelativePos = _worldPos - _m_alActorLogic.ViewPos;
        float mag = targetRelativePos.magnitude;
        if (mag > _m_siSkillInfo.heroSkill.cast_range / 100f)
        {
            targetRelativePos = targetRelativePos * (_m_siSkillInfo.heroSkill.cast_range / 100f) / mag;
        }
        if (mag < _m_siSkillInfo.heroSkill.cast_min_range / 100f)
        {
            targetRelativePos = targetRelativePos * (_m_siSkillInfo.heroSkill.cast_min_range / 100f) / mag;
        }
        _m_vTrackingWorldPos = _m_alActorLogic.ViewPos + targetRelativePos;
        if (null != _m_sTrackTag)
        {
            _m_sTrackTag.setTargetRelativePos(targetRelativePos, _m_siSkillInfo.heroSkill.cast_min_range / 100f);
            _m_sTrackTag.setForward(targetRelativePos);
        }
    }

    /// <summary>
    /// The offsets are fractions of the screen size; horizontal_off_set 0.1 on a 1920-pixel-wide
    /// screen shifts the point by 192 pixels before the ground ray is cast.
    /// </summary>
    public void setSKillIndicatorByWorldPos(Vector2 _uiPos)
    {
        if (null != _m_hsHeroSkill)
        {
            _uiPos.x += _m_hsHeroSkill.horizontal_off_set * Screen.width;
            _uiPos.y += _m_hsHeroSkill.vertical_off_set * Screen.height;
        }
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_uiPos);

        setSKillIndicatorByWorldPos(WCGCommon.castGround(ray));
    }

    public void AddOpSerialize()
    {
        ++_m_iOpSerialize;
    }

    public void cancelCastSkill()
    {
        WCGGGUIWndHeroSkill.instance.hideWnd();
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        _clearSelect();
    }

    /// <summary>
    /// The track tag goes back only while the hero skill is known, because its pool is keyed by
    /// range_type.
    /// </summary>
    private void _clearSelect()
    {
        AddOpSerialize();

        WCGGameCommonInfo.instance.pushbackSkillRangeTag(_m_sRangeTag);
        _m_sRangeTag = null;

        if (null != _m_hsHeroSkill)
        {
            WCGGameCommonInfo.instance.pushbackSkillTrackingITag(_m_hsHeroSkill.range_type, _m_sTrackTag);
        }
        _m_sTrackTag = null;

        _m_siSkillInfo = null;
        _m_hsHeroSkill = null;
        _m_alActorLogic = null;
        _m_soSkillObj = null;
    }

    /// <summary>
    /// Uses the last aimed world point; _clearSelect does not reset it, so it holds the previous
    /// aim until a setSKillIndicator call.
    /// </summary>
    public void ConfirmUse()
    {
        if (null == _m_siSkillInfo)
        {
            return;
        }
        _m_siSkillInfo.useSkill(_m_vTrackingWorldPos);
        cancelCastSkill();
    }

}

/// <summary>
/// Re-queues itself each frame to refresh the indicator positions until WCGUseHeroSkill's serial
/// moves past the value it was made with.
/// </summary>
public class HeroSkillRangeTagViewMonoTask : _IALBaseMonoTask
{
    private int serialize;
    public HeroSkillRangeTagViewMonoTask(int _serialize)
    {
        serialize = _serialize;
    }

    public void deal()
    {
        if (serialize != WCGUseHeroSkill.instance.OpSerialize)
        {
            return;
        }
        WCGUseHeroSkill.instance.RefreshSkillPos();
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
