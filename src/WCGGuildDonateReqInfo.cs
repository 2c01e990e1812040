/*
 * Models guild card donation requests on the client. WCGGuildDonateReqInfo holds one member's
 * request for a card: a donation cap, the running donated total, a per-donor tally and the reward
 * items for the card's quality. refreshReqInfo rebuilds the request from server data, and
 * onAddNewDonateLog folds in a single new donation. After either one, _getState runs a fixed
 * series of checks to decide whether the current player may donate. isPlayerCanDonate then turns
 * that state into a yes or no and, optionally, a tip. WCGGuildDonateLog is one donation record,
 * tied to the donor's guild member entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// How much one donor has given to one request. The count setter lets a local tally grow.
/// </summary>
public class WCGGuildReqDonateCountInfo
{
    private long        _m_lDonateUId;
    private int         _m_iDonateCount;

    public WCGGuildReqDonateCountInfo(Common.Common_GuildReqDonateCountInfo _data)
    {
        _m_lDonateUId   = _data.getDonateUid();
        _m_iDonateCount = _data.getDonateCount();
    }

    /// <summary>
    /// Used when a donation log names a donor the request doesn't list yet.
    /// </summary>
    public WCGGuildReqDonateCountInfo(long _uId, int _count)
    {
        _m_lDonateUId   = _uId;
        _m_iDonateCount = _count;
    }

    public long     donateUId   { get { return _m_lDonateUId; } }
    public int      count       { get { return _m_iDonateCount; } set { _m_iDonateCount = value; } }
}

public class WCGGuildDonateReqInfo
{
    /// <summary>
    /// Server id of the request.
    /// </summary>
    private long                _m_lReqId;
    /// <summary>
    /// Total number of donations the request can receive, from the server.
    /// </summary>
    private int                 _m_iReqDonateMax;
    /// <summary>
    /// The current player's own donation limit for this card quality. It is set only inside
    /// _getState and shown in the max-reached tip.
    /// </summary>
    private int                 _m_iDonateMax;
    private WCGGuildMemberInfo  _m_gmiReqPlayer;
    private long                _m_lReqCardId;
    private int                 _m_icount;
    private int                 _m_iReqTime;
    private DateTime            _m_dtReqTime;
    /// <summary>
    /// Set true at construction and false by disable. Nothing else in this class reads it.
    /// </summary>
    private bool                _m_bIsEnbale;
    /// <summary>
    /// Lock flag that the client toggles with setLock and setUnlock.
    /// </summary>
    private bool                _m_bIsLockByClicnt;
    private bool                _m_bIsPlayerSelf;
    private List<WCGGuildReqDonateCountInfo>    reqDonateCountInfoList;

    private EWCGGuildDonateReqState _m_eState;
    private WCGActorQualityRefObj   _m_aqrQualityRef;
    private List<ItemData>          _m_lItemList;

    public WCGGuildDonateReqInfo(Common.Common_GuildReqDonateInfo _data)
    {
        _m_bIsEnbale        = true;
        _m_bIsLockByClicnt  = false;

        // This must run before the reward lookup below, because it sets _m_aqrQualityRef from the
        // card's actor quality.
        refreshReqInfo(_data);

        _m_lItemList    = new List<ItemData>();
        if(_m_aqrQualityRef != null)
        {
            // Reward items are looked up only here. Later refreshes do not rebuild them.
            ItemData.findItemList(_m_aqrQualityRef.guild_donate_reward_id, _m_lItemList);
        }
    }

    public long             reqId       { get { return _m_lReqId; } }
    public int              donateMax   { get { return _m_iReqDonateMax; } }
    public WCGGuildMemberInfo    reqPlayer   { get { return _m_gmiReqPlayer; } }
    public long             reqCardId   { get { return _m_lReqCardId; } }
    public int              count       { get { return _m_icount; } set { _m_icount = value; } }
    public DateTime         reqTime     { get { return _m_dtReqTime; } }
    public bool             isPlayerSelf{ get { return _m_bIsPlayerSelf; } }
    /// <summary>
    /// Fraction donated, for example 3 of 10 gives 0.3. Float division means a cap of 0 gives
    /// Infinity, or NaN when the count is also 0.
    /// </summary>
    public float            donateProgress          { get { return (float)_m_icount / (float)_m_iReqDonateMax; } }
    public bool             isReachDonateMax        { get { return _m_icount >= _m_iReqDonateMax; } }
    /// <summary>
    /// Seconds since the request was made. Server ms are divided by 1000, then the request time in
    /// seconds is subtracted.
    /// </summary>
    public int              overTime    { get { return (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000L) - _m_iReqTime; } }
    public EWCGGuildDonateReqState    state       { get { return _m_eState; } }
    public bool             isEnable    { get { return _m_bIsEnbale; } }
    public bool             isLockByClicnt { get { return _m_bIsLockByClicnt; } }

    /// <summary>
    /// Reloads every field from server data, then recomputes the state last, because _getState
    /// reads the requester, card and quality set here.
    /// </summary>
    public void refreshReqInfo(Common.Common_GuildReqDonateInfo _data)
    {
        _m_lReqId                   = _data.getId();
        _m_iReqDonateMax            = _data.getReqDonateCountLimit();
        // The requester must be found in the current guild's member list, because its uId is read
        // directly below.
        _m_gmiReqPlayer             = WCGSingleton<WCGGuildMgr>.instance.guild.getMemberInfo(_data.getReqGuildMemberInfo().getUid());
        _m_lReqCardId               = _data.getCardId();
        _m_icount                   = _data.getDonateCount();
        _m_iReqTime                 = _data.getReqTimeTag();
        _m_dtReqTime                = LANRARIATimeUtil.FromUTC(_data.getReqTimeTag() * 1000L);
        // The per-donor list is rebuilt from scratch, so entries added earlier by
        // onAddNewDonateLog are replaced by the server's list.
        reqDonateCountInfoList      = new List<WCGGuildReqDonateCountInfo>();
        for (int i = 0; i < _data.getGuildReqDonateCountInfoList().Count; ++i)
        {
            reqDonateCountInfoList.Add(new WCGGuildReqDonateCountInfo(_data.getGuildReqDonateCountInfoList()[i]));
        }
        _m_bIsPlayerSelf            = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_m_gmiReqPlayer.uId);
        WCGActorRefObj actorRef     = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lReqCardId);
        // When the card has no actor row, the quality reference keeps whatever value it had
        // before.
        if(actorRef != null)
        {
            _m_aqrQualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)actorRef.quality);
        }


        _m_eState                   = _getState();
    }

    /// <summary>
    /// Applies one new donation to the tally. Example: a donor already at 2 who gives 1 reaches 3,
    /// and the request total goes from 5 to 6. A donor not yet listed is added with the log's
    /// count.
    /// </summary>
    public void onAddNewDonateLog(Common.Common_GuildDonateInfo _donateLog)
    {
        WCGGuildReqDonateCountInfo donateInfo   = getReqDonateCountInfo(_donateLog.getGuildMemberInfo().getUid());
        if(donateInfo == null)
        {
            donateInfo  = new WCGGuildReqDonateCountInfo(_donateLog.getGuildMemberInfo().getUid(), _donateLog.getDonateCount());
            reqDonateCountInfoList.Add(donateInfo);
        }
        else
        {
            donateInfo.count    += _donateLog.getDonateCount();
        }
        _m_icount   += _donateLog.getDonateCount();

        _m_eState   = _getState();
    }

    /// <summary>
    /// Re-runs the checks against the player's current cards, points and level without new server
    /// data.
    /// </summary>
    public void refreshDonateReqState()
    {
        _m_eState = _getState();
    }

    /// <summary>
    /// Sums the counts of all reward items whose subId equals the given currency. Returns 0 when
    /// none match or the list is missing.
    /// </summary>
    public int getDonateRewardItemCount(EWCGCurrency _currency)
    {
        int ret                     = 0;
        if(_m_lItemList == null)
        {
            return ret;
        }
        ItemData itemData = null;
        for(int i = 0; i < _m_lItemList.Count; ++i)
        {
            itemData = _m_lItemList[i];
            if(itemData == null)
            {
                continue;
            }
            if((int)itemData.subId == (int)_currency)
            {
                ret += (int)itemData.getCount();
            }
        }
        return ret;
    }

    /// <summary>
    /// Checks run in a fixed order, and the first failure decides the state, so a player short of
    /// both cards and points gets NOT_ENOUGH_CARD.
    /// </summary>
    private EWCGGuildDonateReqState _getState()
    {
        //1. 请求者是自己  返回None
        if(WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_m_gmiReqPlayer.uId))
        {
            return EWCGGuildDonateReqState.NONE;
        }

        WCGCardInfo cardInfo    = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_m_lReqCardId);
        // A missing card, actor row or quality row makes the request unusable for this player.
        if(cardInfo == null || cardInfo.actorRef == null || _m_aqrQualityRef == null)
        {
            return EWCGGuildDonateReqState.NONE;
        }
        //2. 卡片不足，返回NoEnoughCard
        if(cardInfo.chipNum < 1)
        {
            return EWCGGuildDonateReqState.NOT_ENOUGH_CARD;
        }
        

        //3. 捐赠点不足
        if(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GUILD_DONATE_POINT) < _m_aqrQualityRef.quality_donate_point)
        {
            return EWCGGuildDonateReqState.NOT_ENOUGH_DONATE_POINT;
        }

        //判断当前是否已经达到捐没上限
        _m_iDonateMax           = 0;
        WCGExplevelRefObj expLevelRef   = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL]);
        if (expLevelRef != null)
        {
            _m_iDonateMax       = expLevelRef.getQualiyDonateNum(cardInfo.actorRef.quality);
        }

        //4. 已达到捐赠值上限，返回NoEnoughQualityCount
        WCGGuildReqDonateCountInfo donateInfo   = getReqDonateCountInfo(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);
        // Example: a limit of 4 with 4 already given returns NOT_ENOUGH_QUALITY_COUNT. A player
        // with no entry yet passes this check.
        if(donateInfo != null && donateInfo.count >= _m_iDonateMax)
        {
            return EWCGGuildDonateReqState.NOT_ENOUGH_QUALITY_COUNT;
        }

        //5. 判断是否满足捐赠等级的满足条件
        if(!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_aqrQualityRef.guild_donate_condition,null))
        {
            return EWCGGuildDonateReqState.NOT_ENOUGH_MIN_LEVEL;
        }

        //6. 设置返回CanDonate
        return EWCGGuildDonateReqState.CAN_DONATE;
    }

    /// <summary>
    /// Maps the stored state to a result. Only CAN_DONATE returns true. With _popLog set, each
    /// blocking state shows its own tip. It does not recompute the state, so refreshDonateReqState
    /// or a refresh must run first for current data.
    /// </summary>
    public bool isPlayerCanDonate(bool _popLog = false)
    {
        if(_m_eState == EWCGGuildDonateReqState.NONE)
        {
            if(_popLog)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_invalid_card"));
            }
            return false;
        }
        if(_m_eState == EWCGGuildDonateReqState.NOT_ENOUGH_DONATE_POINT)
        {
            if(_popLog)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_not_enough_point"));
            }
            return false;
        }
        if(_m_eState == EWCGGuildDonateReqState.NOT_ENOUGH_CARD)
        {
            if(_popLog)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_not_enough_card"));
            }
            return false;
        }
        if(_m_eState == EWCGGuildDonateReqState.NOT_ENOUGH_QUALITY_COUNT)
        {
            if (_popLog)
            {
                // The limit passed here is the value computed by the last _getState call that got
                // this far.
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_to_max",_m_iDonateMax));
            }
            return false;
        }
        if(_m_eState == EWCGGuildDonateReqState.NOT_ENOUGH_MIN_LEVEL)
        {
            if (_popLog)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_donate_not_enough_min_level"));
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Linear search that returns the first entry for the player, skipping nulls. Returns null when
    /// the player hasn't donated.
    /// </summary>
    public WCGGuildReqDonateCountInfo getReqDonateCountInfo(long _playerUId)
    {
        WCGGuildReqDonateCountInfo ret  = null;
        for(int i = 0; i < reqDonateCountInfoList.Count; ++i)
        {
            ret = reqDonateCountInfoList[i];
            if(ret == null)
            {
                continue;
            }
            if(ret.donateUId == _playerUId)
            {
                return ret;
            }
        }
        return null;
    }

    public void disable()
    {
        _m_bIsEnbale    = false;
    }

    public void setLock()
    {
        _m_bIsLockByClicnt  = true;
    }

    public void setUnlock()
    {
        _m_bIsLockByClicnt  = false;
    }
    
    public override string ToString()
    {
        string ret   = string.Format("reqId: {0}, count: {1}, state: {2}", _m_lReqId, _m_icount, _m_eState);
        return ret;
    }
}

/// <summary>
/// One donation made to a request. It links to the donor's guild member entry and copies the
/// donor's name when it is loaded.
/// </summary>
public class WCGGuildDonateLog
{
    private long                _m_lReqId;
    private string          _m_sDonateName;
    private WCGGuildMemberInfo _m_gmiDonatePlayer;
    private long            _m_lReqCardId;
    private int             _m_icount;
    private DateTime        _m_dtTimeTag;
    private int             _m_iTimeTag;
    private bool            _m_bIsPlayerSelf;

    public WCGGuildDonateLog(Common.Common_GuildDonateInfo _data)
    {
        refreshDonateLog(_data);
    }

    public long             reqId               { get { return _m_lReqId; } }
    public WCGGuildMemberInfo    player              { get { return _m_gmiDonatePlayer; } }
    public long             cardId              { get { return _m_lReqCardId; } }
    public int              count               { get { return _m_icount; } set { _m_icount = value; } }
    public DateTime         time                { get { return _m_dtTimeTag; } }
    public int              timeTag             { get { return _m_iTimeTag; } }
    public bool             isPlayerSelf        { get { return _m_bIsPlayerSelf; } }
    public string           donateName          { get { return _m_sDonateName; } }
    /// <summary>
    /// Read from the member entry on each call, not stored.
    /// </summary>
    public long             donateUID           { get { return _m_gmiDonatePlayer.uId; } }

    public void refreshDonateLog(Common.Common_GuildDonateInfo _data)
    {
        _m_lReqId = _data.getReqId();
        // The donor must be in the current guild's member list, because its name and uId are read
        // right after.
        _m_gmiDonatePlayer = WCGSingleton<WCGGuildMgr>.instance.guild.getMemberInfo(_data.getGuildMemberInfo().getUid());
        _m_sDonateName = _m_gmiDonatePlayer.name;
        _m_lReqCardId = _data.getCardId();
        _m_icount = _data.getDonateCount();
        _m_iTimeTag = _data.getTimeTag();
        // Seconds are scaled to milliseconds before conversion, as for the request time.
        _m_dtTimeTag = LANRARIATimeUtil.FromUTC(_data.getTimeTag() * 1000L);
        _m_bIsPlayerSelf     = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_m_gmiDonatePlayer.uId);
    }
}
