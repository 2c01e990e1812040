/*
 * Holds the player's normal battle records and turns each server record into data ready for
 * display. reqBattleRecordList asks the server. record replaces the list from the reply and then
 * broadcasts ON_GET_BATTLE_RECORD, so views can read entries by index. Each BattleRecordInfo
 * builds a BattleRecoredCamp per camp, and each camp builds a BattleRecordOpponent per player,
 * which resolves icon, frame and race icon through reference tables. The player's own camp, the
 * win, lose or draw result and the team size all come from matching player uids against
 * WCGPlayerMgr.
 */
using System;
using System.Collections.Generic;
using ZALSALIO.p001_NormalOp;
using Common;
using UnityEngine;


public class WCGBattleRecordMgr : WCGSingleton<WCGBattleRecordMgr>
{

    List<BattleRecordInfo> _m_lBattleRecordList;

    public WCGBattleRecordMgr()
    {
        _m_lBattleRecordList = new List<BattleRecordInfo>();
    }

    /// <summary>
    /// Zero when the list is null, so getRecordByIndex then rejects every index.
    /// </summary>
    public int recordCount { get{return _m_lBattleRecordList == null ? 0 : _m_lBattleRecordList.Count;} }

    public void clear()
    {
        if (_m_lBattleRecordList != null)
            _m_lBattleRecordList.Clear();
    }

    /// <summary>
    /// Replaces rather than appends: the list is cleared first, then one BattleRecordInfo is built
    /// per server record in server order. The message is sent only once the list is complete.
    /// </summary>
    public void record(ZALSALIO.p003_NormalOp.ZALSALIO_003_001_RetNormalBattleRecords _msg)
    {
        _m_lBattleRecordList.Clear();
        List<ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordInfo> infoList = _msg.getRecords();
        for (int i = 0; i < infoList.Count; i++)
        {
            _m_lBattleRecordList.Add(new BattleRecordInfo(infoList[i]));
        }

        WinMsg.SendMsg(WinMsgType.ON_GET_BATTLE_RECORD);
    }

    /// <summary>
    /// Returns null for any index outside 0..recordCount-1, e.g. index 3 when there are three
    /// records.
    /// </summary>
    public BattleRecordInfo getRecordByIndex(int _idx)
    {
        if (_idx >= recordCount || _idx < 0)
            return null;
        return _m_lBattleRecordList[_idx];
    }

    public void reqBattleRecordList()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_001_ReqNormalBattleRecords());
    }

    /// <summary>
    /// The queue node is added only while the record scene is not entered, so it is not queued
    /// again while that scene is open; the request is sent either way.
    /// </summary>
    public void reqBattleRecordDetail(long _recordId)
    {
        if (!WCGGGUIAddSceneReqBattleRocord.instance.isEntered)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueReqBattleRecord());
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_002_ReqNormalBattleRecordDetail(_recordId));
    }

    /// <summary>
    /// Uses the same queue guard as reqBattleRecordDetail, but sends the request through the elite
    /// record detail writer.
    /// </summary>
    public void reqBattlePlayerRecord(long _recordId)
    {
        if (!WCGGGUIAddSceneReqBattleRocord.instance.isEntered)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueReqBattleRecord());
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_017_ReqEliteBattleRecordDetail(_recordId));
    }
}

/// <summary>
/// One record ready for display. Every value is filled in by the constructor from the server
/// record.
/// </summary>
public class BattleRecordInfo
{
    public long id;
    public long dungeonId;
    public DateTime beginTime;
    public DateTime endTime;
    /// <summary>
    /// Battle end in seconds as sent by the server, narrowed to int; beginTime, endTime and
    /// leftTime are all derived from it.
    /// </summary>
    public int _m_lEndTimeSec;
    public int battleTime;
    public EWCGBattleResult eResult;
    public EWCGLiveCompetitionType type;

    public BattleRecoredCamp selfCamp;
    public BattleRecoredCamp enemyCamp;

    public long battleDataVersionNum;
    public WCGDungeonRefObj dungeonRefObj;
    public EWCGRoomType roomType;
    public bool isOb;//是否是围观

    public BattleRecordInfo(ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordInfo _data)
    {
        id = _data.getRecordId();
        dungeonId = _data.getDungeonId();
        dungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(dungeonId);
        _m_lEndTimeSec = (int)_data.getEndTimeSec();
        battleTime = _data.getBattleTimeMs(); 
        // Begin time is end time minus duration. An end of 1,700,000,000 s and a battleTime of
        // 90,000 ms give 1,700,000,000,000 - 90,000 ms. The 1000L literal keeps the multiplication
        // in long, so the int seconds don't overflow.
        long tmpTime = _m_lEndTimeSec * 1000L - battleTime;
        beginTime = LANRARIATimeUtil.FromUTC(tmpTime); 
        endTime = LANRARIATimeUtil.FromUTC(_m_lEndTimeSec * 1000L);
        battleDataVersionNum = _data.getBattleResVersion();
        roomType = (EWCGRoomType)_data.getRoomType();

        List<BattleRecoredCamp> campInfoList = new List<BattleRecoredCamp>();
        ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordCamp tmpInfo = null;
        BattleRecoredCamp tmpCampInfo = null;
        isOb = _data.getIsOb();
        if (!isOb)//不是OB, 原来逻辑
        {
            // Each non-null camp is placed by whether it contains the local player. When several
            // camps don't, enemyCamp ends up as the last of them.
            for (int i = 0; i < _data.getCamps().Count; i++)
            {
                tmpInfo = _data.getCamps()[i];
                if (tmpInfo == null)
                    continue;
                tmpCampInfo = new BattleRecoredCamp(tmpInfo);
                if (tmpCampInfo.isSelfCamp())
                    selfCamp = tmpCampInfo;
                else enemyCamp = tmpCampInfo;
                campInfoList.Add(tmpCampInfo);
            }
        }
        else//OB,服务器的逻辑竟然是归并到另一个camp里面.. 拆开来，可以直接使用
        {
            // Here camps are taken by order, not by uid: the first non-null camp becomes selfCamp
            // and the second enemyCamp, and any later ones are only kept in campInfoList.
            for (int i = 0; i < _data.getCamps().Count; i++)
            {
                tmpInfo = _data.getCamps()[i];
                if (tmpInfo == null)
                    continue;
                tmpCampInfo = new BattleRecoredCamp(tmpInfo);
                campInfoList.Add(tmpCampInfo); 

                if (selfCamp == null)
                {
                    selfCamp = tmpCampInfo; 
                }
                else if (enemyCamp == null)
                {
                    enemyCamp = tmpCampInfo; 
                }
                else
                {
                    //场上只有两队，后面的队伍都不管..战报只能了解前面两只队伍的内容
                }
            }
        }

        // Starts as LOSE. A winner index outside the server camp range, such as -1, means DRAW;
        // the result is WIN only when the winning camp contains the local player.
        eResult = EWCGBattleResult.LOSE;
        int winCampIdx = _data.getWinCampIndex();
        if (winCampIdx < 0 || winCampIdx >= _data.getCamps().Count)
        {
            eResult = EWCGBattleResult.DRAW;
        }
        else if (campInfoList[winCampIdx].isSelfCamp())
        {
            eResult = EWCGBattleResult.WIN;
        }

        // Without a self camp the constructor stops here, so type keeps its default value.
        if (selfCamp == null)
        {
            Debug.LogError("战报数据有错，没有自己的camp, recordId:  " + id);
            return;
        }
        // Team size is read from the self camp's player count: 1, 2 or 3 pick the matching type,
        // and any other count keeps the default.
        if (selfCamp.opponentCount == 1)
            type = EWCGLiveCompetitionType.ONE_TO_ONE;
        else if (selfCamp.opponentCount == 2)
            type = EWCGLiveCompetitionType.TWO_TO_TWO;
        else if (selfCamp.opponentCount == 3)
            type = EWCGLiveCompetitionType.THREE_TO_THREE;
    }
    /// <summary>
    /// Seconds since the battle ended. serverTimeTag is treated as milliseconds and divided down
    /// before subtracting, e.g. 1,700,000,120,000 ms against an end of 1,700,000,000 s gives 120.
    /// </summary>
    public int leftTime { get { return (int)((WCGFpsAndPingMgr.instance.serverTimeTag) / 1000) - _m_lEndTimeSec; } }

    public override string ToString()
    {
        return string.Format("id: {0}; dungeonId:  {1}; beginTime: {2}; endTime: {3}", id, dungeonId, beginTime, endTime);
    }
    public string getUseTime()
    {
        return String.Empty;
    }
}

/// <summary>
/// One side of a record: its score and its players, with null players skipped.
/// </summary>
public class BattleRecoredCamp
{
    protected int _m_iScore;
    protected List<BattleRecordOpponent> _m_lOpponentList;
    public BattleRecoredCamp(ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordCamp _data)
    {
        _m_iScore = _data.getScore();
        _m_lOpponentList = new List<BattleRecordOpponent>();
        ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordPlayerInfo tmpInfo = null;
        for (int i = 0; i < _data.getPlayers().Count; i++)
        {
            tmpInfo = _data.getPlayers()[i];
            if (tmpInfo == null)
                continue;
            _m_lOpponentList.Add(new BattleRecordOpponent(tmpInfo));
        }
    }
    public int score { get { return _m_iScore; } }
    public int opponentCount { get { return _m_lOpponentList == null ? 0 : _m_lOpponentList.Count; } }
    public BattleRecordOpponent getRecoredOpponentByIndex(int _idx)
    {
        if (_idx >= _m_lOpponentList.Count || _idx < 0)
            return null;
        return _m_lOpponentList[_idx];
    }
    /// <summary>
    /// Returns the first player with a matching uid, or null.
    /// </summary>
    public BattleRecordOpponent getRecoredOpponent(long _uid)
    {
        if (_m_lOpponentList == null)
            return null;
        BattleRecordOpponent tmpInfo = null;
        for (int i = 0; i < _m_lOpponentList.Count; ++i)
        {
            tmpInfo = _m_lOpponentList[i];
            if (tmpInfo == null)
                continue;
            if (tmpInfo.uid == _uid)
                return tmpInfo;
        }
        return null;
    }
    /// <summary>
    /// True when any player in the camp is the local player according to WCGPlayerMgr.isPlayerSelf.
    /// This decides selfCamp outside spectating and decides the WIN result.
    /// </summary>
    public bool isSelfCamp()
    {
        if (_m_lOpponentList == null)
            return false;
        BattleRecordOpponent tmpInfo = null;
        for (int i = 0; i < _m_lOpponentList.Count; ++i)
        {
            tmpInfo = _m_lOpponentList[i];
            if (tmpInfo == null)
                continue;
            if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(tmpInfo.uid))
                return true;
        }
        return false;
    }
}

/// <summary>
/// Shared identity and avatar data for a player shown in a record.
/// </summary>
public class OpponentBaseInfo
{
    protected long _m_lUid;
    protected WCGGTextureIndex _m_lTexIndex;
    protected string _m_sName;
    protected WCGIconBgk _m_iIconBgk;
    /// <summary>
    /// The icon lookup may miss. texIndex is then null, and checkIcon gives it the default
    /// icon.
    /// </summary>
    public OpponentBaseInfo(long _uid, long _iconId, string _name, long _iconBgkId)
    {
        _m_lUid = _uid;
        _m_sName = _name;
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgkId, true);
        WCGPlayerIconRefObj tmpRef = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_iconId);
        if (tmpRef != null)
            _m_lTexIndex = tmpRef.texIcon;
        WCGHeadUtility.checkIcon(ref _m_lTexIndex);
    }
    public long uid { get { return _m_lUid; } }
    public WCGGTextureIndex texIndex { get { return _m_lTexIndex; } }
    public string name { get { return _m_sName; } }
    public WCGIconBgk iconBgk { get { return _m_iIconBgk; } }
}

/// <summary>
/// Adds rank values, the lineup and a race icon. The race id is read from the lineup, and raceIcon
/// keeps its default value when the race reference is not found.
/// </summary>
public class BattleRecordOpponent : OpponentBaseInfo
{
    protected bool _m_bIsRobot;
    protected int _m_iGrade;
    protected int _m_iStarHoner;
    protected long _m_lLegendScore;
    protected WCGTeamMemberLineUpInfo _m_btTeam;
    long _m_lRaceId;
    WCGGSpriteIndex _m_lRaceIcom;
    public BattleRecordOpponent(ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordPlayerInfo _data)
        : base(_data.getUid(), _data.getIcon(), _data.getPlayerName(), _data.getIconBgk())
    {
        _m_bIsRobot = _data.getIsRobot();
        _m_iGrade = _data.getGrade();
        _m_iStarHoner = _data.getStarHonor();
        _m_lLegendScore = _data.getLegendScore();
        _m_btTeam = new WCGTeamMemberLineUpInfo(_data.getLineup());
        _m_lRaceId = _m_btTeam.RaceID;
        WCGRaceRefObj tmpRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_lRaceId);
        if (tmpRef != null)
            _m_lRaceIcom = tmpRef.race_icon;

    }
    public WCGGSpriteIndex raceIcon { get { return _m_lRaceIcom; } }
    public bool isRobot { get { return _m_bIsRobot; } }
    public int grade { get { return _m_iGrade; } }
    public int starHoner { get { return _m_iStarHoner; } }
    public long legendScore { get { return _m_lLegendScore; } }
    public WCGTeamMemberLineUpInfo team { get { return _m_btTeam; } }
}
