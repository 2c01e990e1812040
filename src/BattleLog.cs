/// <summary>
/// Base for timeline log entries: stores the timeline value once at construction and leaves the
/// text to subclasses.
/// </summary>
public abstract class BattleLog
{
    #region Members

    private long _m_lTimeline;

    public long Timeline
    {
        get { return _m_lTimeline; }
    }

    #endregion

    public abstract string GetLog();

    #region LifeCycles

    protected BattleLog(long _timeline)
    {
        _m_lTimeline = _timeline;
    }

    #endregion
}
