/// <summary>
/// Keeps the display state of three progress bars for an actor: a clock bar, a timeline bar and a
/// skill-release bar. Each show call stores a start at the given timeline and an end at start plus
/// duration, and the matching discard call clears the flag and both times. The progress getters map
/// a time to (time − start) / (end − start), clamped to 0..1; e.g. start 1000, end 1500, time 1250
/// gives 0.5. Only the clock and timeline bars pass through the protocol record; skill-release
/// state, its rolling type and the extra show time are not serialized.
/// </summary>
public class LANRARIAActorTipInfo
{
    private bool _m_bNeedShowClock;             //是否需要显示读条，AI用
    private long _m_lShowClockTime;             //显示读条开始时间
    private long _m_lEndClockTime;              //显示读条结束时间
    private bool _m_bNeedShowTimeline;          //是否显示时间轴，导演用
    private long _m_lShowTimelineTime;
    private long _m_lEndTimelineTime;

    private bool _m_bNeedShowSKillRelease;      //是否需要显示技能施放读条
    private long _m_lShowSkillReleaseTime;      //显示施法读条开始时间
    private long _m_lEndSkillReleaseTime;       //显示施法读条结束时间

    /// <summary>
    /// Rolling type of the last accepted skill-release bar; discardSkillReleaseTip leaves it
    /// unchanged.
    /// </summary>
    private EWCGSkillRollingTimeType _m_eRollingTimeType;
    /// <summary>
    /// Extra milliseconds added only to endSkillReleaseTime, not to the release progress or the
    /// remaining-time calculation.
    /// </summary>
    private long _m_lExtraShowTime;

    public LANRARIAActorTipInfo()
    {
        _m_bNeedShowClock = false;
        _m_lShowClockTime = 0;
        _m_lEndClockTime = 0;

        _m_bNeedShowTimeline = false;
        _m_lShowTimelineTime = 0;
        _m_lEndTimelineTime = 0;

        _m_bNeedShowSKillRelease = false;
        _m_lShowSkillReleaseTime = 0;
        _m_lEndSkillReleaseTime = 0;

        _m_eRollingTimeType = EWCGSkillRollingTimeType.NONE;
        _m_lExtraShowTime = 0;
    }

    /// <summary>
    /// Restores only clock and timeline state; the skill-release fields keep their default values.
    /// </summary>
    public LANRARIAActorTipInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTipInfo _info)
    {
        _m_bNeedShowClock = _info.getNeedShowClock();
        _m_lShowClockTime = _info.getShowClockTime();
        _m_lEndClockTime = _info.getEndClockTime();

        _m_bNeedShowTimeline = _info.getNeedShowTimeline();
        _m_lShowTimelineTime = _info.getShowTimelineTime();
        _m_lEndTimelineTime = _info.getEndTimelineTime();
    }

    //需要显示读条
    public bool needShowClock { get { return _m_bNeedShowClock; } }
    //开始时间
    public long showClockTime { get { return _m_lShowClockTime; } }
    //结束时间
    public long endClockTime { get { return _m_lEndClockTime; } }

    //需要显示光效
    public bool needShowTimeline { get { return _m_bNeedShowTimeline; } }
    //显示光效时间
    public long showTimelineTime { get { return _m_lShowTimelineTime; } }
    //结束显示时间
    public long endTimelineTime { get { return _m_lEndTimelineTime; } }

    //需要显示技能施法读条
    public bool needShowSkillRelease { get { return _m_bNeedShowSKillRelease; } }
    //显示施法读条开始时间
    public long showSkillReleaseTime { get { return _m_lShowSkillReleaseTime; } }
    //显示施法读条结束时间
    public long endSkillReleaseTime { get { return _m_lEndSkillReleaseTime + _m_lExtraShowTime; } }

    //施法时间类型
    public EWCGSkillRollingTimeType RollingTimeType { get { return _m_eRollingTimeType; } }

    //额外显示时间，以前是可以中断的，以后不能中断了
    public void setExtraShowTime(float _time)
    {
        // Input is in seconds and is stored in milliseconds, e.g. 0.5 becomes 500; anything below
        // 1 ms is truncated.
        _m_lExtraShowTime = (long)(_time * 1000);
    }

    //获取读条进度
    public float getClockProcess(double _time)
    {
        float _ret = (float)(_time - _m_lShowClockTime) / (_m_lEndClockTime - _m_lShowClockTime);
        if (_ret < 0)
            _ret = 0;
        if (_ret > 1)
            _ret = 1;

        return _ret;
    }

    //获取时间线进度
    public float getTimelineProcess(double _time)
    {
        float _ret = (float)(_time - _m_lShowTimelineTime) / (_m_lEndTimelineTime - _m_lShowTimelineTime);
        if (_ret < 0)
            _ret = 0;
        if (_ret > 1)
            _ret = 1;
        return _ret;
    }

    //获取技能检查读条显示进度
    public float getSkillReleaseShowProcess(double _time)
    {
        // Measured against the stored end without the extra show time, so the bar reads full while
        // endSkillReleaseTime still lies ahead.
        float _ret = (float)(_time - _m_lShowSkillReleaseTime) / (_m_lEndSkillReleaseTime - _m_lShowSkillReleaseTime);
        if (_ret < 0)
            _ret = 0;
        if (_ret > 1)
            _ret = 1;
        return _ret;
    }

    //获取技能检查读条剩余时间
    public double getSkillReleaseShowNum(double _time)
    {
        // Remaining time also ignores the extra show time and turns negative after the end, e.g.
        // end 3000 at time 3200 gives −200.
        return _m_lEndSkillReleaseTime - _time;
    }

    /// <summary>
    /// 显示时钟进度条
    /// </summary>
    /// <param name="_time">显示总时间，单位毫秒</param>
    public void showClockTip(long _time, long _timeline)
    {
        // Calling again restarts the bar from the new timeline rather than extending the current
        // one.
        _m_bNeedShowClock = true;
        _m_lShowClockTime = _timeline;
        _m_lEndClockTime = _m_lShowClockTime + _time;
    }

    /// <summary>
    /// 关闭读条显示
    /// </summary>
    public void discardClockTip()
    {
        _m_bNeedShowClock = false;
        _m_lShowClockTime = 0;
        _m_lEndClockTime = 0;
    }

    /// <summary>
    /// 显示时间轴进度条
    /// </summary>
    /// <param name="_time">显示总时间，单位毫秒</param>
    public void showTimelineTip(long _time, long _timeline)
    {
        _m_bNeedShowTimeline = true;
        _m_lShowTimelineTime = _timeline;
        _m_lEndTimelineTime = _m_lShowTimelineTime + _time;
    }

    /// <summary>
    /// 关闭时间轴读条显示
    /// </summary>
    public void discardTimelineTip()
    {
        _m_bNeedShowTimeline = false;
        _m_lShowTimelineTime = 0;
        _m_lEndTimelineTime = 0;
    }

    /// <summary>
    /// 显示施法进度条
    /// </summary>
    /// <param name="_time">显示总时间，单位毫秒</param>
    public void showSkillReleaseTip(long _time, long _timeline, EWCGSkillRollingTimeType _skillRollingTimeType)
    {
        // A NONE type returns early and leaves any current skill-release bar untouched.
        if (_skillRollingTimeType == EWCGSkillRollingTimeType.NONE)
            return;

        _m_bNeedShowSKillRelease = true;
        _m_lShowSkillReleaseTime = _timeline;
        _m_lEndSkillReleaseTime = _m_lShowSkillReleaseTime + _time;

        _m_eRollingTimeType = _skillRollingTimeType;
    }

    /// <summary>
    /// 关闭施法读条显示
    /// </summary>
    public void discardSkillReleaseTip()
    {
        _m_bNeedShowSKillRelease = false;
        _m_lShowSkillReleaseTime = 0;
        _m_lEndSkillReleaseTime = 0;
        // Extra show time is cleared as well, so it has to be set again for the next cast.
        _m_lExtraShowTime = 0;
    }

    //反序列化
    public void fromProtocol(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTipInfo _info)
    {
        // Skill-release fields are left as they were.
        _m_bNeedShowClock = _info.getNeedShowClock();
        _m_lShowClockTime = _info.getShowClockTime();
        _m_lEndClockTime = _info.getEndClockTime();

        _m_bNeedShowTimeline = _info.getNeedShowTimeline();
        _m_lShowTimelineTime = _info.getShowTimelineTime();
        _m_lEndTimelineTime = _info.getEndTimelineTime();
    }

    //序列化
    public void toProtocol(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTipInfo _info)
    {
        // Writes the same six clock and timeline values that fromProtocol reads back.
        _info.setNeedShowClock(_m_bNeedShowClock);
        _info.setShowClockTime(_m_lShowClockTime);
        _info.setEndClockTime(_m_lEndClockTime);

        _info.setNeedShowTimeline(_m_bNeedShowTimeline);
        _info.setShowTimelineTime(_m_lShowTimelineTime);
        _info.setEndTimelineTime(_m_lEndTimelineTime);
    }
}
