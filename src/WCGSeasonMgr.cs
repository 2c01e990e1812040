/*
 * Caches season state taken from server replies: the current season id, one page of the
 * leaderboard, last season's result and the time left until the next season. onGetSeasionInfo
 * stores the reply and requests the settlement reward when the season is settled but the reward is
 * unclaimed. It then broadcasts the season id and remaining seconds. onGetSeasonRankList rebuilds
 * the WCGRankInfo list. The reward reply is combined with the cached last-season id, ranking and
 * grades into a WCGSeasonResult for the settlement UI, so the season info must arrive before it.
 * The FillPushData methods set local push times from the cached values.
 */
using UnityEngine;
using System.Collections.Generic;
using ZALSALIO.p003_NormalOp;
using Common;

public class WCGSeasonMgr : WCGSingleton<WCGSeasonMgr>
{
    /// <summary>
    /// 当前赛季id
    /// </summary>
    private int _m_iSeasonId;
    /// <summary>
    /// 排行榜数据
    /// </summary>
    private List<WCGRankInfo> _m_lRankList;
    /// <summary>
    /// 上赛季赛季id
    /// </summary>
    private int _m_iLastReasonId;
    /// <summary>
    /// 上赛季排名
    /// </summary>
    private int _m_iLastRanking;
    /// <summary>
    /// 上赛季积分
    /// </summary>
    private long _m_lLastGrades;
    /// <summary>
    /// 到下赛季开始剩余时间
    /// </summary>
    private long _m_lRemainSec;
    /// <summary>
    /// 是否赛季结算
    /// </summary>
    private bool _m_bIsSeasonSettlement;
    /// <summary>
    /// 是否已领取赛季结算
    /// </summary>
    private bool _m_bIsReceivedReward;

    public WCGSeasonMgr()
    {
        _m_lRankList = new List<WCGRankInfo>();
    }

    public List<WCGRankInfo> rankList { get { return _m_lRankList; } }
    public int seasonId { get { return _m_iSeasonId; } }

    #region 功能类接口

    public void clear()
    {
        // _m_iLastReasonId is not reset here and keeps its value until the next season info reply.
        _m_iSeasonId = 0;
        _m_lRankList.Clear();
        _m_iLastRanking = 0;
        _m_lLastGrades = 0;
        _m_lRemainSec = 0;
        _m_bIsSeasonSettlement = false;
        _m_bIsReceivedReward = false;
    }
       
    public void onGetSeasionInfo(ZALSALIO_003_007_RetSeasonInfo _data)
    {
        _m_iSeasonId = _data.getSeasonId();
        _m_iLastReasonId = _data.getLastSeason();
        _m_iLastRanking = _data.getLastRanking();
        _m_lLastGrades = _data.getLastGrades();
        _m_bIsSeasonSettlement = _data.getIsSeasonBalance();
        _m_bIsReceivedReward = _data.getHasGotSeasonReward();
        _m_lRemainSec = _data.getRemainSec();
        // The claim request is sent from inside the info handler, before the broadcast below.
        if (_m_bIsSeasonSettlement && !_m_bIsReceivedReward)
        {
            reqPickUpSeasonBalanceReward();
        }
        // Payload order is the season id (int) and then the remaining seconds (long). Listeners
        // must unbox in that order and with those types.
        WinMsg.SendMsg(WinMsgType.ON_GET_SEASON_INFO,
            new object[]
            {
                _m_iSeasonId,
                _m_lRemainSec,
            });
    }

    public void onGetSeasonRankList(ZALSALIO_003_008_RetSeasonRankList _data)
    {
        // Each reply replaces the whole list, so requesting another page discards the previous
        // one.
        _m_lRankList.Clear();
        for (int i = 0; i < _data.getRankList().Count; ++i)
        {
            _m_lRankList.Add(new WCGRankInfo(_data.getRankList()[i]));
        }
        WinMsg.SendMsg(WinMsgType.ON_GET_SEASON_RANKING, 
            new object[]
            {
                _m_lRankList,   
            });
    }
    #endregion

    #region 请求相关
    public void reqSeasonInfo()
    {
        // Only this request checks the listener instance first. The other requests send directly.
        if (WCGGSClientListener.instance != null)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_007_ReqSeasonInfo());   
        }
    }

    public void reqSeasonRankList(int _start, int _rankingCount)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_008_ReqSeasonRankList(_start, _rankingCount));
    }

    public void reqPickUpSeasonBalanceReward()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_009_ReqPickUpSeasonBalanceReward());
    }

    public void reqMatchOpenState()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.macke_011_ReqMatchOpenState());
    }
    #endregion

    #region 回调相关
    public void onRetPickUpSeasonSettlementReward(ZALSALIO_003_009_RetPickUpSeasonBalanceReward _msg)
    {
        if (_msg == null)
        {
            return;
        }

        // The last-season id, ranking and grades come from the cached season info, not from this
        // message.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifyingSeasonSettlement>.instance.EnterSeasonSettlement(
            new WCGSeasonResult(_m_iLastReasonId, _m_iLastRanking, _m_lLastGrades, _msg)
            );
    }
    #endregion

    public void onUpdateSeasonBalance(ZALSALIO_003_057_OnUpdateSeasonBalance _msg)
    {
        // Only the claimed flag changes. The settlement flag and the other cached values stay as
        // they are.
        _m_bIsReceivedReward = _msg.getHasGotSeasonReward();
    }

    public void FillPushDataBySeasonOver(WCGLocalPushObj _pushObj)
    {
        if (_pushObj == null)
        {
            return;
        }
        // Passes -1 when there is no season (id 0) or 3v3 qualifying is still locked. Otherwise it
        // passes the remaining seconds cached from the last season info reply.
        if (seasonId == 0 || !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(EWCGLockFuncType.QUALIFYING_3V3))
        {
            _pushObj.SetPushTime(-1);
        }
        else
        {
            _pushObj.SetPushTime(_m_lRemainSec);
        }
    }
    public void FillPushDataBySeasonNew(WCGLocalPushObj _pushObj)
    {
        if (_pushObj == null)
        {
            return;
        }
        // Always passes -1, whatever the season state.
        _pushObj.SetPushTime(-1);
    }
}

/// <summary>
/// 排行榜数据
/// </summary>
public class WCGRankInfo
{
    /// <summary>
    /// Copies every field from the server rank entry at construction. The rank config is looked up
    /// by the rank number. When the icon id has no config entry, the icon falls back to the
    /// player's default icon.
    /// </summary>
    public WCGRankInfo(ZALSALIO_RankInfo _data)
    {
        uid = _data.getUid();
        rank = _data.getRank();
        playername = _data.getPlayername();
        serverId = _data.getServerId();
        grades = _data.getGrades();
        starNum = _data.getStarhoner();
        legendscore = _data.getLegendscore();
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_data.getIconBgk(), true);
        rankRef = WCGSingleton<WCGRefCoreMgr>.instance.getRankRefByRank(this.rank);
        WCGPlayerIconRefObj _playerIconRef = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_data.getIcon());
        _m_tIcon = _playerIconRef == null ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo.defaultIcon : _playerIconRef.texIcon;
    }

    /// <summary>
    /// 用户Id
    /// </summary>
    private long uid;

    /// <summary>
    /// 排名
    /// </summary>
    private int rank;

    /// <summary>
    /// 玩家名
    /// </summary>
    private string playername;

    /// <summary>
    /// 图标索引
    /// </summary>
    private WCGGTextureIndex _m_tIcon;

    /// <summary>
    /// 图标框
    /// </summary>
    private WCGIconBgk _m_iIconBgk;

    /// <summary>
    /// 区服Id
    /// </summary>
    private int serverId;

    /// <summary>
    /// 积分
    /// </summary>
    private long grades;

    /// <summary>
    /// 星魂
    /// </summary>
    private long starNum;

    /// <summary>
    /// 领奖积分
    /// </summary>
    private long legendscore;

    /// <summary>
    /// 段位对应图标
    /// </summary>
    private WCGRankingRefObj rankRef;
	
    public long UID { get { return uid; } }
    public int Rank { get { return rank; } }
    public string PlayerName { get { return playername; } }
    public int ServerId { get { return serverId; } }
    public long Grades { get { return grades; } }
    public long Stars { get { return starNum; } }
    public WCGGTextureIndex icon { get { return _m_tIcon; } }
    public WCGIconBgk iconBgk
    {
        get { return _m_iIconBgk; } 
    }
    public long Legendscore { get { return legendscore; } }
    public WCGRankingRefObj dataRef { get { return rankRef; } }

    public override string ToString()
    {
        return string.Format("uid: {0}, rank: {1}, name: {2},serverId: {3}, grades: {4}, star: {5},  legondScore:  {6}",
            uid, rank, playername, serverId, grades, starNum, legendscore);
    }
}
#region 赛季结算信息
public class WCGSeasonResult
{
    /// <summary>
    /// Builds the settlement view. For each reward id, the name and icon come from the first item
    /// found. The reward item lists are converted from the message. The reset grades come from the
    /// grades config, looked up by last season's grades.
    /// </summary>
    public WCGSeasonResult(int _reasonId, int _lastRanking, long _lastGrades, ZALSALIO_003_009_RetPickUpSeasonBalanceReward _msg)
    {
        _m_iLastSeasonId = _reasonId;
        List<ItemShowData> TempShowData = new List<ItemShowData>();
        _m_iLastRanking = _lastRanking;
        _m_iRankRewardId = _msg.getRankRewardId();
        ItemShowData.findItemList(_m_iRankRewardId, TempShowData);
        // When no item is found, the ranking reward name stays null and the icon keeps its
        // default.
        if (TempShowData.Count > 0)
        {
            _m_sRankingRewardName = TempShowData[0].getItemName();
            _m_tiRankingRewardIcon = TempShowData[0].getTexIcon();
        }
        _m_lRankingItemList = new List<ItemData>();
        ItemData.transformItemList(_msg.getRankRewards(), _m_lRankingItemList);

        _m_lLastGrades = _lastGrades;
        // The lookup is keyed by the grades value. With no match, _m_lResetGrades stays 0.
        WCGGradesRefObj _gradesRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_lLastGrades);
        if (_gradesRef != null)
        {
            _m_lResetGrades = _gradesRef.reset_grades;
        }
        _m_iGradesRewardId = _msg.getGradesRewardId();
        // The temp list is reused for the grades reward lookup. It must be cleared first, or index
        // 0 would still hold the ranking reward.
        TempShowData.Clear();
        ItemShowData.findItemList(_m_iGradesRewardId, TempShowData);
        if (TempShowData.Count > 0)
        {
            _m_sGradesRewardName = TempShowData[0].getItemName();
            _m_tiGradesRewardIcon = TempShowData[0].getTexIcon();
        }

        _m_lGradesItemList = new List<ItemData>();
        ItemData.transformItemList(_msg.getGradesRewards(), _m_lGradesItemList);
    }

    public int lastSeasonId
    {
        get { return _m_iLastSeasonId; }
    }

    public int lastRanking
    {
        get { return _m_iLastRanking; }
    }

    public string rankingRewardName
    {
        get { return _m_sRankingRewardName; }
    }

    public WCGGTextureIndex rankingRewardIcon
    {
        get { return _m_tiRankingRewardIcon; }
    }

    public List<ItemData> rankingItemList
    {
        get { return _m_lRankingItemList; }
    }

    public long lastGrades
    {
        get { return _m_lLastGrades; }
    }

    public string gradesRewardName
    {
        get { return _m_sGradesRewardName; }
    }

    public WCGGTextureIndex gradesRewardIcon
    {
        get { return _m_tiGradesRewardIcon; }
    }

    public List<ItemData> gradesItemList
    {
        get { return _m_lGradesItemList; }
    }
    public long resetGrades
    {
        get { return _m_lResetGrades; }
    }

    /// <summary>
    /// 是否需要显示排名奖励
    /// </summary>
    public bool isNeedShowRankingReward
    {
        // True when the message carried at least one ranking reward item.
        get { return _m_lRankingItemList.Count > 0; }
    }

    /// <summary>
    /// 赛季id
    /// </summary>
    private int _m_iLastSeasonId;
    /// <summary>
    /// 赛季排名
    /// </summary>
    private int _m_iLastRanking;
    /// <summary>
    /// 排名奖励id
    /// </summary>
    private int _m_iRankRewardId;
    /// <summary>
    /// 排名奖励名字
    /// </summary>
    private string _m_sRankingRewardName;
    /// <summary>
    /// 排名奖励图标
    /// </summary>
    private WCGGTextureIndex _m_tiRankingRewardIcon;
    /// <summary>
    /// 排名奖励列表
    /// </summary>
    private List<ItemData> _m_lRankingItemList;

    /// <summary>
    /// 赛季积分
    /// </summary>
    private long _m_lLastGrades;
    /// <summary>
    /// 积分奖励id
    /// </summary>
    private int _m_iGradesRewardId;
    /// <summary>
    /// 积分奖励名字
    /// </summary>
    private string _m_sGradesRewardName;
    /// <summary>
    /// 积分奖励图标
    /// </summary>
    private WCGGTextureIndex _m_tiGradesRewardIcon;
    /// <summary>
    /// 积分奖励列表
    /// </summary>
    private List<ItemData> _m_lGradesItemList;

    /// <summary>
    /// 积分重置分数
    /// </summary>
    private long _m_lResetGrades;
}
#endregion
