/*
 * Turns server battle-record messages into display objects for a list of watchable battles. A
 * WCGLiveInfo made from one record builds two WCGLiveCampInfo objects, camp A as left and camp B
 * as right. Each camp converts its player records into WCGLivePlayerInfo objects, which look up
 * the icon texture, grade entry and icon background from singleton managers when they are built.
 * Everything is fixed at construction except the shown flag, the view count and the vote count.
 */
using System.Collections.Generic;

public class WCGLiveCampInfo
{
    private int _m_iCampScore;
    private List<WCGLivePlayerInfo> _m_lCampPlayerInfo;
    private EWCGCampBattleResults _m_eCampBattleResults;

    public int CampScore
    {
        get
        {
            return this._m_iCampScore;
        }
    }
    public List<WCGLivePlayerInfo> CampPlayerInfo
    {
        get
        {
            return this._m_lCampPlayerInfo;
        }
    }
    public EWCGCampBattleResults CampBattleResults
    {
        get
        {
            return this._m_eCampBattleResults;
        }
    }

    public WCGLiveCampInfo(int _campScore,int _enemyCampScore ,List<ZALSALIO.p003_NormalOp.ZALSALIO_EliteBattleRecordPlayerInfo> _campPlayerInfo,int _winCampIndex)
    {
        this._m_iCampScore = _campScore;
        // Each camp reads its own win index: -1 gives DRAW, 1 gives WIN, and any other value, such
        // as 0 or 2, gives LOSE. So camps with indexes 1 and 0 end up WIN and LOSE.
        if (_winCampIndex == -1)
            _m_eCampBattleResults = EWCGCampBattleResults.DRAW;
        else
            _m_eCampBattleResults = ((_winCampIndex == 1) ? EWCGCampBattleResults.WIN : EWCGCampBattleResults.LOSE);

        // The list is created before _transList runs, so a null player list still leaves an empty
        // list rather than null.
        this._m_lCampPlayerInfo = new List<WCGLivePlayerInfo>();
        this._transList(_campPlayerInfo);
    }
    private void _transList(List<ZALSALIO.p003_NormalOp.ZALSALIO_EliteBattleRecordPlayerInfo> _playerInfo)
    {
        if (null == _playerInfo || null == this._m_lCampPlayerInfo)
            return;

        ZALSALIO.p003_NormalOp.ZALSALIO_EliteBattleRecordPlayerInfo r3008_record;
        for (int i = 0; i < _playerInfo.Count; i++)
        {
            r3008_record = _playerInfo[i];
            // Null records are skipped, so the camp can hold fewer players than the record list.
            if (null == r3008_record)
                continue;
            this._m_lCampPlayerInfo.Add(new WCGLivePlayerInfo(
                r3008_record.getUid(),
                r3008_record.getPlayerName(),
                r3008_record.getIcon(),
                r3008_record.getGrade(),
                r3008_record.getStarHonor(),
                r3008_record.getLegendScore(),
                r3008_record.getLineup(),
                r3008_record.getIconBgk()
                ));
        }
    }
}
public class WCGLivePlayerInfo {
    private long _m_lUid;
    private string _m_sPlayerName;
    private WCGGTextureIndex _m_tPlayerTexture;
    private long _m_lGradeLevel;
    private int _m_iStarHoner;
    private long _m_lLegendScore;
    private WCGGradesRefObj _m_dGradesRef;
    private WCGTeamMemberLineUpInfo _m_dlineUpInfo;
    private WCGIconBgk _m_iIconBgk;

    public long UID
    {
        get
        {
            return this._m_lUid;
        }
    }
    public string PlayerName
    {
        get
        {
            return this._m_sPlayerName;
        }
    }
    public WCGGTextureIndex PlayerTexure
    {
        get
        {
            return this._m_tPlayerTexture;
        }
    }
    public long GradeLevel
    {
        get
        {
            return this._m_lGradeLevel;
        }
    }
    public int StartHoner
    {
        get
        {
            return this._m_iStarHoner;
        }
    }
    public long LegendScore
    {
        get
        {
            return this._m_lLegendScore;
        }
    }
    public string GradeSrc
    {
        get
        {
            // Null when the grade level has no entry in gradesMap; otherwise the entry's
            // grades_des text.
            return (null == this._m_dGradesRef) ? null : this._m_dGradesRef.grades_des;
        }
    }
    public WCGIconBgk iconBgk
    {
        get { return _m_iIconBgk; }
    }
    public List<WCGTeamMemberLineUpActorInfo> ActorList
    {
        get
        {
            // Both lineup lists come from the WCGTeamMemberLineUpInfo built in the constructor,
            // which is always set there, so the null branch only guards a missing object.
            return (null == this._m_dlineUpInfo) ? null : this._m_dlineUpInfo.ActorList;
        }
    }
    public List<WCGTeamMemberLineUpActorInfo> HeroList
    {
        get
        {
            return (null == this._m_dlineUpInfo) ? null : this._m_dlineUpInfo.HeroList;
        }
    }
    public WCGLivePlayerInfo(long _uid, string _name, long _iconIndex, long _grade, int _startHoner,long _legendScore, Common.Common_Lineup _lineupInfo ,long _iconBgkId)
    {
        this._m_lUid = _uid;
        this._m_sPlayerName = _name;
        WCGPlayerIconRefObj playerIconRefObj = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_iconIndex);
        // If the icon id has no reference entry, the texture stays null, and checkIcon below
        // gives it the default icon.
        if (playerIconRefObj != null)
        {
            this._m_tPlayerTexture = playerIconRefObj.texIcon;
        }
        this._m_lGradeLevel = _grade;
        // The grade entry is resolved once here from the stored level; GradeSrc reads it later
        // without another lookup.
        this._m_dGradesRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(this._m_lGradeLevel);
        this._m_iStarHoner = _startHoner;
        this._m_lLegendScore = _legendScore;
        this._m_dlineUpInfo = new WCGTeamMemberLineUpInfo(_lineupInfo);
        // The icon background is resolved immediately through WCGIconBgkMgr with the second
        // argument true.
        this._m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgkId, true);
        WCGHeadUtility.checkIcon(ref this._m_tPlayerTexture);
    }
}

public class WCGLiveInfo
{
    private long _m_lLiveID;
    private bool _m_bIsShow;
    private int _m_iViewCount;
    /// <summary>
    /// End of the battle in seconds, narrowed from the record's value to int.
    /// </summary>
    private int _m_lEndTimeSec;
    /// <summary>
    /// Holds the record's battle time divided by 1000 with integer division, e.g. 95,400 becomes
    /// 95.
    /// </summary>
    private int _m_iBatleTimeMS;
    private WCGLiveCampInfo _m_dLeftCampInfo;
    private WCGLiveCampInfo _m_dRightCampInfo;
    private long _m_lBattleDataVersionNum;

    private long _m_lDungeonId;
    private WCGDungeonRefObj _m_dDungeonRefObj;

    private EWCGRoomType _m_eRoomType;

    private int _m_iVotedNum;
    private bool _m_bIsSelfVoted;

    public long LiveID
    {
        get
        {
            return this._m_lLiveID;
        }
    }
    public bool IsShow
    {
        get
        {
            return this._m_bIsShow;
        }
        set
        {
            this._m_bIsShow = value;
        }
    }
    public int ViewCount
    {
        get
        {
            return this._m_iViewCount;
        }
    }
    public int leftTime
    {
        get
        {
            // The server time tag is divided by 1000 with truncation, then the stored end second
            // is subtracted. Example: tag 5,000,500 and end 4,990 give 10, and the value grows as
            // server time moves past the end.
            return (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000) - this._m_lEndTimeSec;
        }
    }
    public int BattleTiemMs
    {
        get
        {
            return this._m_iBatleTimeMS;
        }
    }
    public WCGLiveCampInfo LeftCampInfo
    {
        get
        {
            return this._m_dLeftCampInfo;
        }
    }
    public WCGLiveCampInfo RightCampInfo
    {
        get
        {
            return this._m_dRightCampInfo;
        }
    }
    public long BattleDataVersionNum
    {
        get
        {
            return _m_lBattleDataVersionNum;
        }
    }

    public long dungeonId
    {
        get
        {
            return _m_lDungeonId;
        }
    }

    public WCGDungeonRefObj dungeonRefObj
    {
        get
        {
            return _m_dDungeonRefObj;
        }
    }

    public EWCGRoomType RoomType
    {
        get
        {
            return this._m_eRoomType;
        }
    }
    public int VotedNum
    {
        get
        {
            return _m_iVotedNum;
        }
    }
    public bool IsSelftVoted
    {
        get
        {
            return this._m_bIsSelfVoted;
        }
    }
    /// <summary>
    /// 视频观看计数器
    /// </summary>
    public void addViewCount()
    {
        this._m_iViewCount++;
    }
    /// <summary>
    /// 设置当前的获赞数量
    /// </summary>
    /// <returns>有没有变化</returns>
    public bool setVotedNum(int _num)
    {
        // Returns false and leaves the count alone when it is unchanged, so callers can skip a
        // refresh; otherwise stores the value and returns true.
        if (this._m_iVotedNum == _num)
            return false;

        this._m_iVotedNum = _num;
        return true;
    }
    public WCGLiveInfo(ZALSALIO.p003_NormalOp.ZALSALIO_EliteBattleRecordInfo _recordInfo)
    {
        this._m_lLiveID = _recordInfo.getRecordId();
        this._m_bIsShow = _recordInfo.getIsViewed();
        this._m_iViewCount = _recordInfo.getViewCount();
        // Integer division drops the remainder, so any battle shorter than 1000 units stores 0.
        this._m_iBatleTimeMS = _recordInfo.getBattleTimeMs() / 1000;
        this._m_lEndTimeSec = (int)_recordInfo.getEndTimeSec();
        this._m_lBattleDataVersionNum = _recordInfo.getBattleResVersion();

        this._m_lDungeonId = _recordInfo.getDungeonId();
        // The dungeon entry is looked up once here; if the id has no entry, dungeonRefObj stays
        // whatever getRef returned.
        this._m_dDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_m_lDungeonId);

        // Both camps are built only when both A and B exist; if either is missing, LeftCampInfo
        // and RightCampInfo both stay null.
        if (null != _recordInfo.getCampA() && null != _recordInfo.getCampB())
        {
            this._m_dLeftCampInfo = new WCGLiveCampInfo(_recordInfo.getCampA().getScore(),_recordInfo.getCampB().getScore(), _recordInfo.getCampA().getPlayers(), _recordInfo.getCampA().getWinCampIndex());
            this._m_dRightCampInfo = new WCGLiveCampInfo(_recordInfo.getCampB().getScore(), _recordInfo.getCampA().getScore(), _recordInfo.getCampB().getPlayers(), _recordInfo.getCampB().getWinCampIndex());
        }
        // The room type arrives as a raw number and is cast to EWCGRoomType without a range check.
        this._m_eRoomType = (EWCGRoomType)_recordInfo.getRoomType();

        this._m_iVotedNum = _recordInfo.getVoteNum();
        this._m_bIsSelfVoted = _recordInfo.getIsVoted();

    }
}
