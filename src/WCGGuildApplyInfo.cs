/// <summary>
/// Wraps one pending guild join application. The player's public profile is passed to the base
/// class, and the application's own sId and a copy of the player level are stored here.
/// </summary>
public class WCGGuildApplyInfo : WCGPlayerBase
{
    private long    _m_lSid;
    private int     _m_iPlayerLevel;

    public WCGGuildApplyInfo(Common.Common_GuildApplyInfo _data)
    :base(_data.getUid(), _data.getPlayerLevel(),
    _data.getPlayerName(), _data.getPlayerIcon(),
    (int)_data.getGrades(), _data.getStarhoner(),
    (int)_data.getLegendscore(), _data.getPlayerIconBgk())
    {
        _m_lSid         = _data.getSId();
        _m_iPlayerLevel = _data.getPlayerLevel();
    }

    public long     sId             { get { return _m_lSid; } }
    public int      playerLevel     { get { return _m_iPlayerLevel; } }
}
