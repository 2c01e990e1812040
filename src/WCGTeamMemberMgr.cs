/*
 * Holds team and room member data for matchmaking, along with the manager that keeps the current
 * team up to date. Each WCGTeamMemberInfo constructor reads one of four server message types into
 * the same fields. The lineup is split into a filtered card list and a hero list, and the icon is
 * resolved through the player icon config before checkIcon runs. The WCGTeamMemberMgr singleton
 * owns the member list, a list of ready UIDs that mirrors the members' IsReady flags, and a list
 * of invite UIDs. Each update method finds the member by UID, applies the change and then invokes
 * the matching Action when one is assigned. refreshTeamMemberList rebuilds everything through
 * clearAll, and removing the local player's UID disbands the whole team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

// 队伍成员上阵卡牌信息
public class WCGTeamMemberLineUpActorInfo
{
    private WCGActorRefObj _m_wActorRefObj;
    private WCGActorQualityRefObj _m_aqrQuality;
    private int _m_iLevel;
    private long _m_iSkinPropertyID;

    /// <summary>
    /// A null info leaves every field at its default: null config refs, level 0 and skin 0.
    /// </summary>
    public WCGTeamMemberLineUpActorInfo(Common_ActorInfo _info)
    {
        if (_info == null)
        {
            return;
        }

        _m_wActorRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_info.getActorId());

        if (_m_wActorRefObj != null)
        {
            // The quality config is looked up only when the actor config was found, so a missing
            // actor also leaves the quality null.
            _m_aqrQuality = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_wActorRefObj.quality);
        }

        _m_iLevel = _info.getLvl();

        _m_iSkinPropertyID = _info.getSkin_id();
    }

    public WCGActorRefObj ActorRefObj
    {
        get { return _m_wActorRefObj; }
    }

    public int Level
    {
        get { return _m_iLevel; }
    }

    public long SkinPropertyID
    {
        get { return _m_iSkinPropertyID; }
    }

    public WCGActorQualityRefObj actorQuality
    {
        get { return _m_aqrQuality; }
    }

    public int cardLevelUIShow
    {
        get
        {
            // The displayed level is the raw level plus the quality's quality_lv_add; for example
            // level 5 with an add of 2 shows 7. If either config lookup failed, the raw level is
            // returned.
            if (_m_wActorRefObj == null || _m_aqrQuality == null)
            {
                return _m_iLevel;
            }
            return _m_iLevel + _m_aqrQuality.quality_lv_add;
        }
    }
}

// 队伍成员上阵信息
public class WCGTeamMemberLineUpInfo
{
    private long _m_lRaceID;
    private int _m_iCitylvl;
    private List<WCGTeamMemberLineUpActorInfo> _m_lActorList;
    private List<WCGTeamMemberLineUpActorInfo> _m_lHeroActorList;

    public WCGTeamMemberLineUpInfo(Common_Lineup _lineupInfo)
    {
        // A null lineup leaves both card lists null and the race id 0, so IsLegal returns false
        // and hasLineup on the owning member returns false.
        if (_lineupInfo == null)
        {
            return;
        }

        _m_lRaceID = _lineupInfo.getRaceId();

        _m_iCitylvl = _lineupInfo.getCityLvl();
        

        WCGTeamMemberLineUpActorInfo tempInfo = null;

        List<Common_ActorInfo> actorInfolist = _lineupInfo.getActorList();

        if (actorInfolist != null)
        {
            _m_lActorList = new List<WCGTeamMemberLineUpActorInfo>();

            for (int i = 0; i < actorInfolist.Count; i++)
            {
                tempInfo = new WCGTeamMemberLineUpActorInfo(actorInfolist[i]);

                // Cards whose actor config is missing or whose unit type is HOUSE are dropped from
                // the actor list.
                if (tempInfo == null || tempInfo.ActorRefObj == null || tempInfo.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
                {
                    continue;
                }

                _m_lActorList.Add(tempInfo);
            }
        }
        

        // The hero list takes every entry without the filter above, so a hero entry can have a
        // null ActorRefObj.
        List<Common_ActorInfo> heroInfolist = _lineupInfo.getHeroActorList();

        if (heroInfolist != null)
        {
            _m_lHeroActorList = new List<WCGTeamMemberLineUpActorInfo>();

            for (int i = 0; i < heroInfolist.Count; i++)
            {
                tempInfo = new WCGTeamMemberLineUpActorInfo(heroInfolist[i]);

                _m_lHeroActorList.Add(tempInfo);
            }
        }
    }

    public long RaceID
    {
        get { return _m_lRaceID; }
    }

    public int CityLvl
    {
        get { return _m_iCitylvl; }
    }

    public List<WCGTeamMemberLineUpActorInfo> ActorList
    {
        get { return _m_lActorList; }
    }

    public List<WCGTeamMemberLineUpActorInfo> HeroList
    {
        get { return _m_lHeroActorList; }
    }

    /// <summary>
    /// True only when both lists exist and each holds at least one card; a lineup with units but no
    /// hero is not legal.
    /// </summary>
    public bool IsLegal()
    {
        if (_m_lActorList == null || _m_lHeroActorList == null)
        {
            return false;
        }

        return _m_lActorList.Count > 0 && _m_lHeroActorList.Count > 0;
    }

    /// <summary>
    /// Applies the same missing-config and HOUSE filter as the constructor, then routes the card by
    /// actor_type: HERO goes to the hero list and any other type goes to the actor list.
    /// </summary>
    public void AddCard(Common_ActorInfo _common_actorInfo)
    {
        WCGTeamMemberLineUpActorInfo tempCard = new WCGTeamMemberLineUpActorInfo(_common_actorInfo);

        if (tempCard == null || tempCard.ActorRefObj == null || tempCard.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
        {
            return ;
        }

        if (tempCard.ActorRefObj.actor_type == EWCGActorType.HERO)
        {
            _m_lHeroActorList.Add(tempCard);
        }
        else
        {
            _m_lActorList.Add(tempCard);
        }       
    }
}

// 队伍成员信息
public class WCGTeamMemberInfo
{
    private long _m_lUid;
    private int _m_iCampId;
    private int _m_iGroupId;
    /// <summary>
    /// Starts null and is filled from the icon config; checkIcon gives a null left there the
    /// default icon.
    /// </summary>
    private WCGGTextureIndex _m_wPlayerIcon;
    private String _m_sName;
    private int _m_iLevel;
    private bool _m_bIsReady;
    private bool _m_bIsTeamLeader; //是否是队长
    private WCGTeamMemberLineUpInfo _m_wLineUpInfo;

    /// <summary>
    /// The AI fields are set by the custom-room and match-record constructors; the team-member
    /// constructor leaves them at false, the default enum value and 0 until refreshRobotSetting or
    /// refreshDifficulty runs.
    /// </summary>
    private bool _m_bIsAI;
    private EWCGDifficulty _m_eAILevel;
    private long _m_lAIRace;
    private bool _m_bIsRandomRace;

    private bool _m_bIsOffLine;

    /// <summary>
    /// No constructor sets this flag; it changes only through refreshEditorLineupInfoState.
    /// </summary>
    private bool _m_bIsEditorLineupInfo;
    
    private WCGGradeInfo _m_giGrade;

    //AI机器人专属头像
    private WCGGTextureIndex _m_wAIIcon;

    private bool _m_bIsEnableVoice;
    private bool _m_bIsSpeakerOn;
    private bool _m_bIsMicroOn;

    private WCGIconBgk _m_iIconBgk;


    //玩家构造
    public WCGTeamMemberInfo(ZALSALIO_MatchTeamMember _teamMember, bool _IsTeamLeader)
    {
        // A null message leaves every field at its default, including a null lineup and a null
        // grade object.
        if (_teamMember == null)
        {
            return;
        }

        _m_lUid = _teamMember.getUid();
        // Team-member messages carry no camp or group, so both are fixed at 0; the leader flag
        // comes from the caller, which compares the UID with the team owner.
        _m_iCampId = 0;
        _m_iGroupId = 0;

        _m_wPlayerIcon = null;//数据库找

        _m_sName = _teamMember.getCname();
        _m_iLevel = _teamMember.getLevel();
        _m_bIsReady = _teamMember.getIsReady();
        _m_bIsTeamLeader = _IsTeamLeader;
        _m_bIsOffLine = !_teamMember.getIsOnline();

        _m_wLineUpInfo = new WCGTeamMemberLineUpInfo(_teamMember.getLineup());

        _m_giGrade = new WCGGradeInfo();

        _m_giGrade.grade_id = _teamMember.getGrades();

        _m_giGrade.star_honer = _teamMember.getStarhoner();

        _m_giGrade.legend_score = _teamMember.getLegendscore();

        // Every constructor that gets past its null check sets voice as enabled. The speaker and
        // microphone flags come from the message's voice setting.
        _m_bIsEnableVoice = true;
        _m_bIsSpeakerOn = _teamMember.getVoiceSetting().getIsSpeakerOn();
        _m_bIsMicroOn = _teamMember.getVoiceSetting().getIsMicroOn();

        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_teamMember.getIconBgk(), true);

        // The icon id is looked up in the player icon config. When there is no match the field
        // stays null, and checkIcon then substitutes the default icon.
        WCGPlayerIconRefObj playericonIndex = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_teamMember.getIcon());
        if (playericonIndex != null)
        {
            _m_wPlayerIcon = playericonIndex.texIcon;
        }
        WCGHeadUtility.checkIcon(ref _m_wPlayerIcon);
    }

    //自定义房间成员构造
    public WCGTeamMemberInfo(ZALSALIO_CustomRoomPlayer _teamMember)
    {
        if (_teamMember == null)
        {
            return;
        }

        _m_lUid = _teamMember.getUid();
        _m_iCampId = _teamMember.getCampId();
        _m_iGroupId = _teamMember.getGroupId();

        _m_sName = _teamMember.getName();
        _m_iLevel = _teamMember.getLevel();
        _m_bIsReady = _teamMember.getIsReady();
        _m_bIsTeamLeader = _teamMember.getIsHost();

        _m_bIsAI = _teamMember.getIsAI();

        _m_eAILevel = (EWCGDifficulty)_teamMember.getAiLevel();

        _m_lAIRace = _teamMember.getAiRace();

        _m_bIsRandomRace = _teamMember.getIsRandomRace();

        _m_wLineUpInfo = new WCGTeamMemberLineUpInfo(_teamMember.getLineup());

        _m_bIsOffLine = !_teamMember.getIsOnline();

        _m_giGrade = new WCGGradeInfo();

        _m_giGrade.grade_id = _teamMember.getGrades();

        _m_giGrade.star_honer = _teamMember.getStarhoner();

        _m_giGrade.legend_score = _teamMember.getLegendscore();

        _m_bIsEnableVoice = true;
        _m_bIsSpeakerOn = _teamMember.getVoiceSetting().getIsSpeakerOn();
        _m_bIsMicroOn = _teamMember.getVoiceSetting().getIsMicroOn();

        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_teamMember.getIconBgk(), true);

        WCGPlayerIconRefObj playericonIndex = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_teamMember.getIcon());
        if (playericonIndex != null)
        {
            _m_wPlayerIcon = playericonIndex.texIcon;
        }
        WCGHeadUtility.checkIcon(ref _m_wPlayerIcon);
    }

    //快速匹配/自定义房间玩家构造
    public WCGTeamMemberInfo(ZALSALIO_MatchPlayerInfo _teamMember)
    {
        if(_teamMember == null)
        {
            return;
        }

        _m_lUid = _teamMember.getUid();
        _m_iCampId = _teamMember.getCampId();
        _m_iGroupId = _teamMember.getGoupId();
        _m_sName = _teamMember.getPlayerName();
        _m_iLevel = _teamMember.getPlayerLvl();
        _m_bIsReady = _teamMember.getIsReady();
        _m_bIsTeamLeader = false;
        _m_bIsAI = false;
        _m_eAILevel = EWCGDifficulty.NONE;
        _m_lAIRace = 0;
        _m_bIsRandomRace = false;

        _m_wLineUpInfo = new WCGTeamMemberLineUpInfo(_teamMember.getLineup());
        _m_bIsOffLine = false;

        _m_giGrade = new WCGGradeInfo();

        _m_giGrade.grade_id = _teamMember.getGrades();

        _m_giGrade.star_honer = _teamMember.getStarhoner();

        _m_giGrade.legend_score = _teamMember.getLegendscore();

        _m_bIsEnableVoice = true;
        _m_bIsSpeakerOn = _teamMember.getVoiceSetting().getIsSpeakerOn();
        _m_bIsMicroOn = _teamMember.getVoiceSetting().getIsMicroOn();

        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_teamMember.getPlayerIconBgk(), true);

        WCGPlayerIconRefObj playericonIndex = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_teamMember.getPlayerIcon());

        if (playericonIndex != null)
        {
            _m_wPlayerIcon = playericonIndex.texIcon;
        }
        WCGHeadUtility.checkIcon(ref _m_wPlayerIcon);
    }

    //快速匹配/自定义房间玩家构造(对战记录构造)
    public WCGTeamMemberInfo(ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo _teamMember)
    {
        if (_teamMember == null)
        {
            return;
        }

        _m_lUid = _teamMember.getUid();
        _m_iCampId = 0;
        _m_iGroupId = 0;
        _m_sName = _teamMember.getCname();
        _m_iLevel = _teamMember.getLevel();
        _m_bIsReady = true;
        _m_bIsTeamLeader = false;
        _m_bIsAI = _teamMember.getIsAI();
        _m_eAILevel = (EWCGDifficulty)_teamMember.getAiLevel();
        _m_lAIRace = 0;
        _m_bIsRandomRace = false;

        _m_wLineUpInfo = new WCGTeamMemberLineUpInfo(_teamMember.getLineupInfo());
        _m_bIsOffLine = false;

        _m_giGrade = new WCGGradeInfo();

        _m_giGrade.grade_id = _teamMember.getGrades();

        _m_giGrade.star_honer = _teamMember.getStarhoner();

        _m_giGrade.legend_score = _teamMember.getLegendscore();

        _m_bIsEnableVoice = true;
        _m_bIsSpeakerOn = _teamMember.getVoiceSetting().getIsSpeakerOn();
        _m_bIsMicroOn = _teamMember.getVoiceSetting().getIsMicroOn();

        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_teamMember.getIconBgk(), true);

        // An AI member with icon id 0 gets a robot icon chosen by AI level minus one. For example,
        // level 2 picks index 1, and a level past the end of the list picks the last entry. If the
        // robot list is null or empty, the field stays null for checkIcon.
        if (_m_bIsAI && _teamMember.getIcon() == 0)
        {
            List<WCGGTextureIndex> robotIconlist = WCGSingleton<WCGRefCoreMgr>.instance.general.robot_icon_list;
            int index = _teamMember.getAiLevel() - 1;
            if (robotIconlist != null && robotIconlist.Count > 0)
            {
                if (index >= robotIconlist.Count)
                {
                    _m_wPlayerIcon = robotIconlist[robotIconlist.Count - 1];
                }
                else
                {
                    _m_wPlayerIcon = robotIconlist[index];
                }           
            }
        }
        else
        {
            WCGPlayerIconRefObj playericonIndex = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_teamMember.getIcon());
            if (playericonIndex != null)
            {
                _m_wPlayerIcon = playericonIndex.texIcon;
            }
        }
        WCGHeadUtility.checkIcon(ref _m_wPlayerIcon);


    }

    public long UID
    {
        get { return _m_lUid; }
    }

    public int CampId
    {
        get { return _m_iCampId; }
    }

    public int GroupId
    {
        get { return _m_iGroupId; }
    }

    public WCGGTextureIndex PlayerIcon
    {
        get { return _m_wPlayerIcon; }
    }

    public String Name
    {
        get { return _m_sName; }
    }

    public int Level
    {
        get { return _m_iLevel; }
    }

    public bool IsReady
    {
        get { return _m_bIsReady; }
    }

    public bool IsTeamLeader
    {
        get { return _m_bIsTeamLeader; }
    }

    public WCGTeamMemberLineUpInfo LineUpInfo
    {
        get { return _m_wLineUpInfo; }
    }

    public bool IsAI
    {
        get { return _m_bIsAI; }
    }

    public EWCGDifficulty AILevel
    {
        get { return _m_eAILevel; }
    }

    public long AIRaceID
    {
        get { return _m_lAIRace; }
    }

    public bool IsRandomRace
    {
        get { return _m_bIsRandomRace; }
    }

    public bool IsOffLine
    {
        get { return _m_bIsOffLine; }
    }

    public WCGGradeInfo gradeInfo
    {
        get { return _m_giGrade; }
    }

    public bool IsEditorLineupInfo
    {
        get { return _m_bIsEditorLineupInfo; }
    }

    public bool isEnableVoice
    {
        get { return _m_bIsEnableVoice; }
    }

    public bool IsSpeakerOn
    {
        get { return _m_bIsSpeakerOn; }
    }

    public bool IsMicroOn
    {
        get { return _m_bIsMicroOn; }
    }

    public WCGIconBgk iconBgk
    {
        get { return _m_iIconBgk; }
    }

    //刷新难度
    public void refreshDifficulty(EWCGDifficulty _difficulty)
    {
        // Only the AI level changes; the race and the random-race flag are left as they are.
        _m_eAILevel = _difficulty;
    }

    //刷新上阵信息
    public void refreshLineUpInfo(Common_Lineup _lineupInfo)
    {
        // A null lineup is ignored. Otherwise the whole lineup object is replaced rather than
        // merged, so references held to the old one stop updating.
        if(_lineupInfo == null)
        {
            return;
        }
        _m_wLineUpInfo = new WCGTeamMemberLineUpInfo(_lineupInfo);
    }

    //刷新语音信息
    public void refreshVoiceInfo(Common_VoiceSetting _voiceSetting)
    {
        // A null setting is ignored; the voice-enabled flag is never changed here.
        if(_voiceSetting == null)
        {
            return;
        }
        _m_bIsSpeakerOn = _voiceSetting.getIsSpeakerOn();
        _m_bIsMicroOn = _voiceSetting.getIsMicroOn();
    }

    //刷新准备状态
    public void refreshReadyState(bool _isReady)
    {
        _m_bIsReady = _isReady;
    }

    //刷新是否队长
    public void refreshTeamLeaderState(bool _isTeamLeader)
    {
        _m_bIsTeamLeader = _isTeamLeader;
    }

    //刷新是否在线
    public void refreshOnLineState(bool _isOnline)
    {
        _m_bIsOffLine = !_isOnline;
    }

    public void refreshGradesState(int _grades, int _starhoner, long legendscore)
    {
        // The values are written into the existing grade object, so references to gradeInfo see
        // the change.
        _m_giGrade.grade_id = _grades;

        _m_giGrade.star_honer = _starhoner;

        _m_giGrade.legend_score = legendscore;
    }

    //刷新机器人信息
    public void refreshRobotSetting(long _raceId, EWCGDifficulty _type)
    {
        _m_lAIRace = _raceId;
        _m_eAILevel = _type;
        // Race id 0 marks the robot as random race; any other id clears that flag.
        _m_bIsRandomRace = (_raceId == 0);
    }

    //刷新是否阵容编辑者
    public void refreshEditorLineupInfoState(bool _isEditor)
    {
        _m_bIsEditorLineupInfo = _isEditor;
    }

    //判断是否有阵容信息
    public bool hasLineup()
    {
        // A lineup counts only when it exists and has a positive race id, so a lineup built from a
        // null message does not count.
        return _m_wLineUpInfo != null && _m_wLineUpInfo.RaceID > 0;
    }
}

// 队伍成员管理类（广域网比赛）
public class WCGTeamMemberMgr : WCGSingleton<WCGTeamMemberMgr>
{
    /// <summary>
    /// Each callback is invoked after its matching update, and only when it is not null; assigning
    /// one replaces any earlier listener.
    /// </summary>
    public Action onTeamMemberListChg;//队伍成员列表信息改变

    public Action onLeaveTeam;//离开队伍

    public Action onAddTeam;//添加队伍成员

    public Action onTeamMemberLineUpChg; //玩家出站更换或者更改阵容

    public Action onTeamMemberReadyStateChg;//有成员准备或取消准备

    public Action onTeamDisbanded;//队伍解散

    public Action onTeamMemberVoiceChg;//麦克风和扬声器更改

    public Action onTeamMemberOnLineChg;//玩家是否在线

    public Action onTeamMemberGradesChg;//玩家等级改变

    public WCGTeamMemberMgr()
    {
        // All three lists are created here and are never replaced afterwards, so the methods below
        // use them without null checks.
        _m_lTeamMemberList = new List<WCGTeamMemberInfo>();
        _m_lSendInviteMsgUIDList = new List<long>();
        _m_lReadyTeamMemberUIDList = new List<long>();

        onTeamMemberListChg = null;
        onLeaveTeam = null;
        onAddTeam = null;
        onTeamMemberLineUpChg = null;
        onTeamMemberReadyStateChg = null;
        onTeamDisbanded = null;
        onTeamMemberVoiceChg = null;
        onTeamMemberOnLineChg = null;
        onTeamMemberGradesChg = null;
    }

    //队伍数据
    private long _m_lOwnerID;
    private long _m_lTeamID;
    private int _m_iMaxPlayerNum;
    private List<WCGTeamMemberInfo> _m_lTeamMemberList;
    /// <summary>
    /// Keeps the UIDs of ready members. The add, remove and ready-state methods update it alongside
    /// the members' IsReady flags.
    /// </summary>
    private List<long> _m_lReadyTeamMemberUIDList;//矫正数据用

    public long TeamID
    {
        get { return _m_lTeamID; }
    }

    //队伍的人数
    public int MaxPlayerNum
    {
        get { return _m_iMaxPlayerNum; }
    }

    public List<WCGTeamMemberInfo> TeamMemberList
    {
        get { return _m_lTeamMemberList; }
    }

    public List<long> ReadyTeamMemberList
    {
        get { return _m_lReadyTeamMemberUIDList; }
    }

    public long OwnerID
    {
        get { return _m_lOwnerID; }
    }

    /// <summary>
    /// Empties the member, ready and invite lists and zeroes the team id, size and owner, but fires
    /// no callback; teamDisbanded and refreshTeamMemberList handle notification.
    /// </summary>
    public void clearAll()
    {
        if (_m_lTeamMemberList != null)
        {
            _m_lTeamMemberList.Clear();
        }
        if (_m_lReadyTeamMemberUIDList != null)
        {
            _m_lReadyTeamMemberUIDList.Clear();
        }
        if (_m_lSendInviteMsgUIDList != null)
        {
            _m_lSendInviteMsgUIDList.Clear();
        }
        _m_lTeamID = 0;
        _m_iMaxPlayerNum = 0;
        _m_lOwnerID = 0;
    }


    //刷新队伍成员信息列表
    public void refreshTeamMemberList(long _teamID, int _maxPlayerNum ,List<ZALSALIO_MatchTeamMember> _members,long _ownerId)
    {

        // The list is cleared first so it is rebuilt from scratch. The owner id is stored before
        // the loop because each member's leader flag is worked out by comparing its UID with that
        // id.
        clearAll();

        _m_lTeamID = _teamID;
        _m_iMaxPlayerNum = _maxPlayerNum;
        _m_lOwnerID = _ownerId;

        // With no members the team id, size and owner are kept but onTeamMemberListChg is not
        // fired.
        if (_members == null || _members.Count == 0)
        {
            return;
        }

        WCGTeamMemberInfo tempInfo = null;
        for (int i = 0; i < _members.Count; i++)
        {
            tempInfo = new WCGTeamMemberInfo(_members[i], (_m_lOwnerID == _members[i].getUid()));

            if (tempInfo != null)
            {
                _m_lTeamMemberList.Add(tempInfo);

                if (tempInfo.IsReady)
                    _m_lReadyTeamMemberUIDList.Add(tempInfo.UID);
            }
        }

        if (onTeamMemberListChg != null)
        {
            onTeamMemberListChg();
        }
    }

    //通过UID删除队伍成员
    public void removeTeamMemberByUID(long _uid)
    {
        // Removes every entry with this UID.
        _m_lTeamMemberList.RemoveAll(member => member.UID == _uid);

        // If the UID is the local player's, the whole team is cleared and onTeamDisbanded fires
        // instead of onLeaveTeam.
        if (_uid == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            //自己离开队伍 认为所有玩家均离开队伍
            teamDisbanded();
        }
        else
        {
            if (_m_lReadyTeamMemberUIDList.Contains(_uid))
                _m_lReadyTeamMemberUIDList.Remove(_uid);

            if (onLeaveTeam != null)
            {
                onLeaveTeam();
            }
        }
    }

    //增加队伍队员
    public void addTeamMember(ZALSALIO_MatchTeamMember _memberInfo)
    {
        if (_memberInfo == null)
        {
            return;
        }

        // Any existing entry for the same UID is removed first, so a member who rejoins replaces
        // the old record instead of being listed twice.
        _m_lTeamMemberList.RemoveAll(member => member.UID == _memberInfo.getUid());

        WCGTeamMemberInfo tempInfo = new WCGTeamMemberInfo(_memberInfo, (_m_lOwnerID == _memberInfo.getUid()));

        if (tempInfo == null)
        {
            return;
        }

        _m_lTeamMemberList.Add(tempInfo);

        if (tempInfo.IsReady)
            _m_lReadyTeamMemberUIDList.Add(tempInfo.UID);

        if (onAddTeam != null)
        {
            onAddTeam();
        }
    }

    //刷新队伍成员阵容信息
    public void refreshTeamMemberLineUpInfo(long _uid, Common_Lineup _lineupInfo)
    {
        if (_lineupInfo == null)
        {
            return;
        }

        // If the UID is not found nothing changes, but the callback still fires; the same holds
        // for the grade, online and voice updates below.
        WCGTeamMemberInfo tempInfo = _m_lTeamMemberList.Find(member => member.UID == _uid);

        if (tempInfo != null)
        {
            tempInfo.refreshLineUpInfo(_lineupInfo);
        }


        if (onTeamMemberLineUpChg != null)
        {
            onTeamMemberLineUpChg();
        }
    }

    //刷新队伍成员等级改变
    public void refreshTeamMemberGradesInfo(long _uid, int _grades, int _starhoner, long legendscore)
    {
        WCGTeamMemberInfo tempInfo = _m_lTeamMemberList.Find(member => member.UID == _uid);

        if (tempInfo != null)
        {
            tempInfo.refreshGradesState( _grades, _starhoner, legendscore);
        }


        if (onTeamMemberGradesChg != null)
        {
            onTeamMemberGradesChg();
        }
    }

    //刷新队伍成员在线状态
    public void refreshTeamMemberOnLineInfo(long _uid, bool _isOnLine)
    {
        WCGTeamMemberInfo tempInfo = _m_lTeamMemberList.Find(member => member.UID == _uid);

        if (tempInfo != null)
        {
            tempInfo.refreshOnLineState(_isOnLine);
        }


        if (onTeamMemberOnLineChg != null)
        {
            onTeamMemberOnLineChg();
        }
    }

    //刷新队伍成员语音状态
    public void refreshTeamMemberVoiceState(long _uid, Common_VoiceSetting _voiceSetting)
    {
        WCGTeamMemberInfo tempInfo = _m_lTeamMemberList.Find(member => member.UID == _uid);

        if (tempInfo != null)
        {
            tempInfo.refreshVoiceInfo(_voiceSetting);
        }


        if (onTeamMemberVoiceChg != null)
        {
            onTeamMemberVoiceChg();
        }
    }

    //刷新队伍成员准备状态
    public void refreshTeamMemberReadyState(long _uid, bool _isReady)
    {
        WCGTeamMemberInfo tempInfo = _m_lTeamMemberList.Find(member => member.UID == _uid);

        if (tempInfo != null)
        {
            tempInfo.refreshReadyState(_isReady);
        }

        // The ready list is updated even when the UID is not in the member list. The Contains
        // checks keep the list free of duplicates.
        if (_isReady && !_m_lReadyTeamMemberUIDList.Contains(_uid))
        {
            _m_lReadyTeamMemberUIDList.Add(_uid);
        }
        else if(!_isReady && _m_lReadyTeamMemberUIDList.Contains(_uid))
        {
            _m_lReadyTeamMemberUIDList.Remove(_uid);
        }

        if (onTeamMemberReadyStateChg != null)
        {
            onTeamMemberReadyStateChg();
        }
    }

    //队伍解散
    public void teamDisbanded()
    {
        // Clears all team data before notifying, so listeners already see an empty team.
        clearAll();
        if (onTeamDisbanded != null)
        {
            onTeamDisbanded();
        }
    }

    //根据UID获取队员信息
    public WCGTeamMemberInfo getTeamMemberInfoByUID(long _uid)
    {
        return _m_lTeamMemberList.Find(member => member.UID == _uid);
    }

    //当前队伍是否已满
    public bool isTeamFull()
    {
        Debug.Log("判断当前队伍是否已经满了" + " MaxPlayerNum = " + MaxPlayerNum + " _m_lTeamMemberList.count=" + _m_lTeamMemberList.Count);
        // The team is full only when the member count equals MaxPlayerNum exactly. After clearAll
        // both values are 0, so with no team this returns true.
        if (MaxPlayerNum == _m_lTeamMemberList.Count)
        {
            return true;
        }
        return false;
    }

    ///////////////房间界面/////////////////
    private List<long> _m_lSendInviteMsgUIDList;//被ui赋值

    //判断一个UID是否存在发送邀请消息队列里
    public bool isExistSendInviteMsgUIDList(long _uid)
    {
        if (_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            return true;
        }
        return false;
    }

    //移除一个被发送消息的UID
    public void removeSendInviteMsgUID(long _uid)
    {
        if (_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            _m_lSendInviteMsgUIDList.Remove(_uid);
        }
    }

    //添加一个被发送消息的UID
    public void addSendInviteMsgUID(long _uid)
    {
        // No UID is recorded while isTeamFull is true, which includes the state with no team. A
        // UID already in the list is not added again.
        if (isTeamFull())
        {
            return;
        }

        if (!_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            _m_lSendInviteMsgUIDList.Add(_uid);
        }
    }

    //重置发送邀请消息队列里
    public void clearSendInviteMsgUIDLIst()
    {
        _m_lSendInviteMsgUIDList.Clear();
    }
}
