/*
 * Holds a guild's summary from the server: the name, icon, manifesto and join settings go to the
 * base class, and the id, level, experience, member count and creation time are kept here. The
 * constructor and setCommonGuild copy the same fields from a Common_GuildInfo, so an existing
 * instance can be refreshed in place instead of being rebuilt. Both look up the reference row for
 * the guild level to get the member cap. reset puts every field, including the base-class lists,
 * back to empty defaults.
 */
using UnityEngine;

public class WCGCommonGuildInfo : WCGuildBaseInfo
{
    protected long                  _m_lId;
    protected int                   _m_iLevel;
    protected int                   _m_iExp;
    protected int                   _m_iCreateTime;
    protected int                   _m_iMemberCount;


    /// <summary>
    /// Creation time as a DateTime. The server value is in seconds and is scaled to milliseconds
    /// before conversion.
    /// </summary>
    protected System.DateTime       _m_dtCreateTime;

    protected int                   _m_iMaxCount;
    /// <summary>
    /// Reference row for the current level, or null when the level has no row. maxCount is read
    /// from it.
    /// </summary>
    protected WCGGuildLevelRefObj   _m_glGuildLevel;

    public WCGCommonGuildInfo(Common.Common_GuildInfo _info)
    :base(_info.getGuildName(), _info.getGuildIcon(), _info.getManifesto(), _info.getNational(), _info.getJoinGrades(), _info.getJoinLimit())
    {
        _m_lId              = _info.getGuildId();
        _m_iMemberCount     = _info.getMemberCnt();
        _m_iLevel           = _info.getLevel();
        _m_iExp             = _info.getExp();
        // The server gives seconds, and multiplying by 1000L keeps the product in long arithmetic.
        // For example, 1500 s becomes 1,500,000 ms.
        _m_dtCreateTime     = LANRARIATimeUtil.FromUTC(_info.getCreateTime() * 1000L);
        _m_glGuildLevel     = WCGSingleton<WCGRefCoreMgr>.instance.guildLevelMap.getRef(_m_iLevel);
        // When the level has no reference row, _m_iMaxCount is not touched, so it stays at its
        // default of 0.
        if (_m_glGuildLevel != null)
        {
            _m_iMaxCount    = _m_glGuildLevel.max_member_num;
        }
    }

    public long         Id              { get { return _m_lId; } }
    public WCGGuildLevelRefObj guildLevel       { get { return _m_glGuildLevel; } }
    public virtual int  memberCount     { get { return _m_iMemberCount; } }
    public int          maxCount        { get { return _m_iMaxCount; } }
    public int          level           { get { return _m_iLevel; } }
    public int          exp             { get { return _m_iExp; } }

    /// <summary>
    /// Two-step translation: the grade name is translated from the join grade id first, then passed
    /// as the argument of the join-condition text.
    /// </summary>
    public string       joinGradeDesc   { get { return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_join_condition", WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*grade_name_{0}", _m_lJoinGradeId))); } }
    /// <summary>
    /// The text key uses the enum member's name, because string.Format renders an enum value by its
    /// name.
    /// </summary>
    public string       joinLimitDesc   { get { return  WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_join_limit_{0}", _m_eReviewType)); } }

    public void setCommonGuild(Common.Common_GuildInfo _info)
    {
        setGuildBase(
            _info.getGuildName(),
            _info.getGuildIcon(),
            _info.getManifesto(),
            _info.getNational(),
            _info.getJoinGrades(),
            _info.getJoinLimit()
            );
        _m_lId              = _info.getGuildId();
        _m_iMemberCount     = _info.getMemberCnt();
        _m_iLevel           = _info.getLevel();
        _m_iExp             = _info.getExp();
        _m_dtCreateTime     = LANRARIATimeUtil.FromUTC(_info.getCreateTime() * 1000L);
        _m_glGuildLevel     = WCGSingleton<WCGRefCoreMgr>.instance.guildLevelMap.getRef(_m_iLevel);
        // When no row is found, the cap from the previous data is kept, not cleared.
        if (_m_glGuildLevel != null)
        {
            _m_iMaxCount    = _m_glGuildLevel.max_member_num;
        }
    }

    public override void reset()
    {
        base.reset();
        _m_lId              = 0;
        _m_iMemberCount     = 0;
        _m_iLevel           = 0;
        _m_iExp             = 0;
        _m_dtCreateTime     = LANRARIATimeUtil.FromUTC(0);
        _m_glGuildLevel     = null;
        _m_iMaxCount        = 0;
    }
}
