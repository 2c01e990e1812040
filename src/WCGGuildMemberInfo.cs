/*
 * A guild member's entry: the public profile and online state from WCGOtherPlayerInfo, plus the
 * member's guild post. setMember refreshes an existing entry from new server data. CompareTo sets
 * the member-list order: online members first, then higher level, then higher grade.
 */
using UnityEngine;
using System;

public class WCGGuildMemberInfo : WCGOtherPlayerInfo, IComparable<WCGGuildMemberInfo>
{
    private EWCGGuildPost       _m_iGuildPost;

    public WCGGuildMemberInfo(Common.Common_GuildMemberInfo _data)
    : base(
    _data.getUid(), 
    _data.getPlayerLevel(), 
    _data.getPlayerName(), 
    _data.getPlayerIcon(), 
    (int)_data.getGrades(), 
    _data.getStarhoner(), 
    (int)_data.getLegendscore(), 
    _data.getPlayerIconBgk(),
    _data.getIsOnline(),
    _data.getState()
    )
    {
        _m_iGuildPost           = (EWCGGuildPost)_data.getGuildPost();
        // State and online flag are also assigned here, from the same data passed to the base
        // constructor.
        _m_eState               = (EWCGUserState)_data.getState();
        _m_bIsOnline            = _data.getIsOnline();
    }

    public EWCGGuildPost        guildPost           { get { return _m_iGuildPost; } }
    public EWCGUserState        state               { get { return _m_eState; } }

    /// <summary>
    /// Updates in place, so references held by requests and logs see the new data.
    /// </summary>
    public void setMember(Common.Common_GuildMemberInfo _data)
    {
        setOtherPlayerInfo(
            _data.getUid(),
            _data.getPlayerLevel(),
            _data.getPlayerName(),
            _data.getPlayerIcon(),
            (int)_data.getGrades(),
            _data.getStarhoner(),
            (int)_data.getLegendscore(), 
            _data.getPlayerIconBgk(),
            _data.getIsOnline(),
            _data.getState()
            );
        _m_iGuildPost           = (EWCGGuildPost)_data.getGuildPost();
    }

    /// <summary>
    /// Example: two online members at level 10, with grade ids 5 and 3, sort with grade 5 first. An
    /// online member at level 1 still sorts ahead of an offline one at level 30.
    /// </summary>
    public int CompareTo(WCGGuildMemberInfo other)
    {
        if (isOnline && !other.isOnline)
        {
            return -1;
        }
        else if (!isOnline && other.isOnline)
        {
            return 1;
        }
        else if (level != other.level)
        {
            return level < other.level ? 1 : -1;
        }
        else if (gradeId == other.gradeId)
        {
            return 0;
        }
        else
        {
            return gradeId < other.gradeId ? 1 : -1;
        }
    }
}
