/*
 * Client-side model of the player's current guild, extending the common guild info with member,
 * applicant, chat, donation request and donation log lists filled from server protocol data. Three
 * countdowns (daily sign, donation request cooldown, donation point refresh) are kept as absolute
 * deadlines on Unity's realtimeSinceStartup clock and recomputed each frame by a task made in the
 * constructor. The constructor also subscribes to card chip and resource change events so donation
 * request states get refreshed; reset clears the lists and undoes these subscriptions and the
 * frame task. Donation requests leave the list in two steps, disable then unlock, so the UI can
 * hold one it still shows.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGuildInfo : WCGCommonGuildInfo
{
    //公会成员
    private List<WCGGuildMemberInfo> _m_lMemberList;
    //公会申请者
    private List<WCGGuildApplyInfo> _m_lApplyList;
    //公会聊天
    private List<WCGGuildChatInfo> _m_lChatList;
    //公会捐赠申请
    private List<WCGGuildDonateReqInfo> _m_lDonateReqInfoList;
    //公会捐赠纪录
    private List<WCGGuildDonateLog> _m_lDonateLogList;

    //自己在当前公会的职位
    private EWCGGuildPost _m_eGuildPost;

    //上次查看捐赠消息的时间
    private int _m_iLastDonateLogTime;

    //今日已签到
    private bool _m_bIsDailySigned;
    //下一次可签到的时间
    private long _m_lNextSignRemainSec;

    //下一次可签到的剩余时间
    private long _m_lLeftNextSignRemainTime;
    //停止下一次签到剩余时间
    private bool _m_bIsStopNextSignRemainTime;

    //下一次可发协助请求的时间
    private long _m_fDoneSendDonateReqCDTime;
    //下一次可发协助请求剩余时间
    private long _m_lLeftSendDonateReqCDTime = -1;
    //停止可发协助请求剩余时间
    private bool _m_bIsStopSendDonateReqCDTime = true;

    //下次刷新可领取协助点
    private long _m_iNextRefreshDonatePointTime;
    //下次刷新可领取协助点剩余时间
    private long _m_iLeftRefreshDonatePointTime;
    //停止刷新可领取协助点剩余时间
    private bool _m_bIsStopTickRefreshDonatePointTime;

    //刷新定时器
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    /// <summary>
    /// The four setters run before the lists exist; they touch only timer, flag and time fields and
    /// send a message. Handlers and the frame task are registered last, and reset is the only place
    /// here that unregisters them.
    /// </summary>
    public WCGGuildInfo(Common.Common_GuildInfo _info, 
                        bool _isDailySigned, int _nextSignedReaminSec, 
                        int _lastDonateLogTime, int _reqDonateCDDoneTime, int _nextRefreshDonatePointRemain) : base(_info)
    {
        setDailySignState(_isDailySigned, _nextSignedReaminSec);
        setLastDonateLogTime(_lastDonateLogTime);
        setDoneSendDonateReqCD(_reqDonateCDDoneTime);
        setNextRefreshDonatePointRemainSec(_nextRefreshDonatePointRemain);

        _m_lMemberList = new List<WCGGuildMemberInfo>();
        _m_lApplyList = new List<WCGGuildApplyInfo>();
        _m_lChatList = new List<WCGGuildChatInfo>();
        _m_lDonateReqInfoList = new List<WCGGuildDonateReqInfo>();
        _m_lDonateLogList = new List<WCGGuildDonateLog>();

        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onResourceCountChg;
        _initUpdateTask();
    }

    public List<WCGGuildMemberInfo> memberList { get { return _m_lMemberList; } }
    public List<WCGGuildApplyInfo> applyList { get { return _m_lApplyList; } }
    public List<WCGGuildChatInfo> chatList { get { return _m_lChatList; } }
    public List<WCGGuildDonateReqInfo> donateReqList { get { return _m_lDonateReqInfoList; } }
    public List<WCGGuildDonateLog> donateLogList { get { return _m_lDonateLogList; } }

    /// <summary>
    /// Overrides the base count with the size of the local member list.
    /// </summary>
    public override int memberCount { get { return _m_lMemberList.Count; } }
    public EWCGGuildPost guildPost { get { return _m_eGuildPost; } }
    public bool isDailySigned { get { return _m_bIsDailySigned; } }
    /// <summary>
    /// Starts at -1 so isCanSendDonateReq is true before any cooldown is set; after the countdown
    /// ends it keeps its last value, which is 0 or below.
    /// </summary>
    public long leftSendDonateReqCDTime { get { return _m_lLeftSendDonateReqCDTime; } }

    //--------------------------------新受赠消息----------------------------------------------------------------------------
    public List<WCGGuildDonateLogNotice> getNewDonateNoticeList()
    {
        // Builds one notice per card from logs newer than the last viewed time, merging repeated
        // donors. Example with last view 100: logs (card 5, donor A, 2, t120), (card 5, A, 1,
        // t130), (card 5, B, 3, t90) give one notice for card 5 with A at 3, total 3 and time tag
        // 130; B's log is dropped as not newer. The result order follows dictionary enumeration
        // and is not sorted.
        Dictionary<long, WCGGuildDonateLogNotice> _noticeDic = new Dictionary<long, WCGGuildDonateLogNotice>();
        WCGGuildDonateLog _donateLog = null;
        WCGGuildDonateLogNotice _notice = null;
        WCGGuildDonateLogCollect _collect = null;

        for (int _i = 0; _i < _m_lDonateLogList.Count; _i++)
        {
            _donateLog = _m_lDonateLogList[_i];
            if (_donateLog == null)
            {
                continue;
            }

            //过滤掉在上次查看时间日志
            if (_donateLog.timeTag <= _m_iLastDonateLogTime)
            {
                // A log stamped exactly at the last viewed time counts as already seen.
                continue;
            }
            //放入分类字典中
            if (!_noticeDic.ContainsKey(_donateLog.cardId))
            {
                _noticeDic.Add(_donateLog.cardId, new WCGGuildDonateLogNotice(_donateLog.cardId));
            }

            _notice = _noticeDic[_donateLog.cardId];
            _collect = _notice.getDonateLogCollect(_donateLog.donateUID);
            //当作id的捐赠玩家未记录，则新建
            if (_collect == null)
            {
                _collect = new WCGGuildDonateLogCollect(_donateLog.cardId, _donateLog.donateUID, _donateLog.donateName, _donateLog.count);
                _notice.addLogCollect(_collect);
            }
            else
            {
                //该捐赠玩家已经记录时，则要相加
                _collect.count += _donateLog.count;
                // addLogCollect is skipped on this branch, so the notice total is raised here by
                // hand.
                _notice.totalCount += _donateLog.count;
            }

            // Runs on both branches, so each notice ends with the time tag of its newest log.
            _notice.recoredTimeLog(_donateLog.timeTag);
        }

        return new List<WCGGuildDonateLogNotice>(_noticeDic.Values);
    }

    //--------------------------------重置----------------------------------------------------------------------------
    public override void reset()
    {
        // Base state is reset first; the lists are cleared in place, so the objects returned by
        // the list properties stay the same instances.
        base.reset();

        _m_eGuildPost = EWCGGuildPost.MEMBER;

        // Also sends ON_GUILD_DAILY_SIGN and stops the sign countdown.
        _resetDailySignState();
        // Only the deadline is zeroed here; the remaining cooldown value and its stop flag keep
        // their current state.
        _m_fDoneSendDonateReqCDTime = 0;


        _m_lMemberList.Clear();
        _m_lApplyList.Clear();
        _m_lChatList.Clear();
        _m_lDonateReqInfoList.Clear();
        _m_lDonateLogList.Clear();

        // Undoes the constructor's registrations and drops the frame task; nothing here registers
        // them again, so after reset the instance gets no chip, resource or frame callbacks.
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onResourceCountChg;
        _discardUpdateTask();
    }
    /// <summary>
    /// Returns to the unsigned state; since _onUpdateDailySignRemainTime only ticks while signed,
    /// the countdown stays idle until setDailySignState is called again.
    /// </summary>
    private void _resetDailySignState()
    {
        _m_bIsDailySigned = false;
        _m_lNextSignRemainSec = 0;
        //停止本地剩余时间运算
        _m_bIsStopNextSignRemainTime = true;

        WinMsg.SendMsg(WinMsgType.ON_GUILD_DAILY_SIGN);
    }

    /// <summary>
    /// Turns the server's remaining seconds into an absolute deadline. Example:
    /// realtimeSinceStartup 50.7 truncates to 50, and 30 remaining gives a deadline of 80. The
    /// countdown is restarted even when not signed, but the frame update only acts while signed.
    /// </summary>
    public void setDailySignState(bool _isDailySigned, int _nextSignedReaminSec)
    {
        _m_bIsDailySigned = _isDailySigned;
        //当前本地时间，加上服务器下一次可签到的剩余时间，记录下次可签到的时间
        _m_lNextSignRemainSec = _nextSignedReaminSec + (long)Time.realtimeSinceStartup;
        //启动本地下一次可签到剩余时间的运算
        _m_bIsStopNextSignRemainTime = false;

        WinMsg.SendMsg(WinMsgType.ON_GUILD_DAILY_SIGN);
    }
    //--------------------------------捐赠申请----------------------------------------------------------------------------
    public WCGGuildDonateReqInfo getDonateReqInfoByReqId(long _reqId)
    {
        // Linear search by request id that skips null entries; returns null when no request
        // matches.
        WCGGuildDonateReqInfo _donateReqInfo = null;
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
            _donateReqInfo = _m_lDonateReqInfoList[_i];
            if (_donateReqInfo == null)
            {
                continue;
            }
            if (_donateReqInfo.reqId == _reqId)
            {
                return _donateReqInfo;
            }
        }
        return null;
    }

    public WCGGuildDonateReqInfo getDonateReqInfoByReqPlayeUId(long _uId)
    {
        // Same scan keyed on the requesting player's uid; the first request from that player is
        // returned.
        WCGGuildDonateReqInfo _donateReqInfo = null;
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
            _donateReqInfo = _m_lDonateReqInfoList[_i];
            if (_donateReqInfo == null)
            {
                continue;
            }
            if (_donateReqInfo.reqPlayer.uId == _uId)
            {
                return _donateReqInfo;
            }
        }
        return null;
    }

    //--------------------------------捐赠记录----------------------------------------------------------------------------
    public WCGGuildDonateLog getDonateLogInfo(long _reqId)
    {
        // Searches the donation logs by request id; if several share it, the first one wins.
        WCGGuildDonateLog _donateLog = null;
        for (int _i = 0; _i < _m_lDonateLogList.Count; _i++)
        {
            _donateLog = _m_lDonateLogList[_i];
            if (_donateLog == null)
            {
                continue;
            }
            if (_donateLog.reqId == _reqId)
            {
                return _donateLog;
            }
        }
        return null;
    }

    //------------------------------------截获查看捐赠----------------------------------------------------------------------------
    //能否捐赠卡片
    public bool isPlayerCanDonateCard()
    {
        //捐赠申请列表为空
        if (_m_lDonateReqInfoList == null)
        {
            return false;
        }
        // The player's own requests are skipped; the first remaining request that
        // isPlayerCanDonate(false) accepts ends the scan with true.
        WCGGuildDonateReqInfo _donateReqInfo = null;
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
            _donateReqInfo = _m_lDonateReqInfoList[_i];
            if (_donateReqInfo == null || WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_donateReqInfo.reqPlayer.uId))
            {
                continue;
            }

            if (_donateReqInfo.isPlayerCanDonate(false))
            {
                return true;
            }
        }
        return false;
    }

    public int canDonateReqNum()
    {
        // Same filter as isPlayerCanDonateCard, but it counts every qualifying request instead of
        // stopping at the first.
        int _num = 0;
        //捐赠申请列表为空
        if (_m_lDonateReqInfoList == null)
        {
            return _num;
        }
        WCGGuildDonateReqInfo _donateReqInfo = null;
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
            _donateReqInfo = _m_lDonateReqInfoList[_i];
            if (_donateReqInfo == null || WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_donateReqInfo.reqPlayer.uId))
            {
                continue;
            }

            if (_donateReqInfo.isPlayerCanDonate(false))
            {
               _num++;
            }
        }
        return _num;
    }
    //--------------------------------协议----------------------------------------------------------------------------
    public void setGuild(Common.Common_GuildInfo _data)
    {
        // Only the shared guild fields are set here; the lists come in through their own set
        // methods.
        setCommonGuild(_data);
    }

    public void setMemberList(List<Common.Common_GuildMemberInfo> _memberList)
    {
        // A null argument leaves the current members untouched, while an empty list clears them.
        if (_memberList == null)
        {
            return;
        }

        _m_lMemberList.Clear();
        Common.Common_GuildMemberInfo _data = null;
        for (int _i = 0; _i < _memberList.Count; _i++)
        {
            _data = _memberList[_i];
            if (_data == null)
            {
                continue;
            }
            _m_lMemberList.Add(new WCGGuildMemberInfo(_data));
        }
        // Ordered by the member type's own comparison once all entries are added.
        _m_lMemberList.Sort();
    }

    public void setApplyList(List<Common.Common_GuildApplyInfo> _applyList)
    {
        // Same null versus empty rule as setMemberList; applicants keep the received order, with
        // no sort.
        if (_applyList == null)
        {
            return;
        }

        _m_lApplyList.Clear();
        Common.Common_GuildApplyInfo _data = null;
        for (int _i = 0; _i < _applyList.Count; _i++)
        {
            _data = _applyList[_i];
            if (_data == null)
            {
                continue;
            }
            _m_lApplyList.Add(new WCGGuildApplyInfo(_data));
        }
    }

    public void setChatList(List<Common.Common_GuildChatInfo> _chatList)
    {
        // Null keeps the chat list; otherwise it is rebuilt and sorted, the same order addChat
        // keeps.
        if (_chatList == null)
        {
            return;
        }
        _m_lChatList.Clear();

        Common.Common_GuildChatInfo _data = null;
        for (int _i = 0; _i < _chatList.Count; _i++)
        {
            _data = _chatList[_i];
            if (_data == null)
            {
                continue;
            }
            _m_lChatList.Add(new WCGGuildChatInfo(_data));
        }
        _m_lChatList.Sort();
    }

    public void updateMembers(List<Common.Common_GuildMemberInfo> _dataList)
    {
        if (_dataList == null)
        {
            return;
        }

        WCGGuildMemberInfo _memberInfo = null;
        Common.Common_GuildMemberInfo _data = null;
        for (int _i = 0; _i < _dataList.Count; _i++)
        {
            _data = _dataList[_i];
            if (_data == null)
            {
                continue;
            }

            // Only members already in the local list are refreshed in place; uids not found are
            // ignored, not added.
            _memberInfo = getMemberInfo(_data.getUid());
            if (_memberInfo == null)
            {
                continue;
            }
            _memberInfo.setMember(_data);
        }
    }

    public void addMember(Common.Common_GuildMemberInfo _memberInfo)
    {
        if (_memberInfo == null)
        {
            return;
        }

        // Appended without re-sorting or a duplicate check, unlike the full rebuild in
        // setMemberList.
        _m_lMemberList.Add(new WCGGuildMemberInfo(_memberInfo));
    }

    public void removeMember(long _uid)
    {
        WCGGuildMemberInfo _memberInfo = null;
        for (int _i = 0; _i < _m_lMemberList.Count; _i++)
        {
            _memberInfo = _m_lMemberList[_i];
            if (_memberInfo == null)
            {
                continue;
            }

            if (_memberInfo.uId == _uid)
            {
                _m_lMemberList.RemoveAt(_i);
            }
        }
    }

    public void addApply(Common.Common_GuildApplyInfo _apply)
    {
        if (_apply == null)
        {
            return;
        }

        // Appended as received; removeApply later matches entries on sId.
        _m_lApplyList.Add(new WCGGuildApplyInfo(_apply));
    }

    public void removeApply(long _sId)
    {
        WCGGuildApplyInfo _applyInfo = null;
        for (int _i = 0; _i < _m_lApplyList.Count; _i++)
        {
            _applyInfo = _m_lApplyList[_i];
            if (_applyInfo == null)
            {
                continue;
            }

            if (_applyInfo.sId == _sId)
            {
                _m_lApplyList.RemoveAt(_i);
            }
        }
    }

    public void addChat(Common.Common_GuildChatInfo _chatInfo)
    {
        if (_chatInfo == null)
        {
            return;
        }

        _m_lChatList.Add(new WCGGuildChatInfo(_chatInfo));
        // Re-sorted after each single add so the order matches what setChatList produces.
        _m_lChatList.Sort();
    }

    /// <summary>
    /// Linear search by uid that skips nulls; updateMembers uses it to decide which entries to
    /// refresh.
    /// </summary>
    public WCGGuildMemberInfo getMemberInfo(long _uId)
    {
        WCGGuildMemberInfo _memberInfo = null;
        for (int _i = 0; _i < _m_lMemberList.Count; _i++)
        {
            _memberInfo = _m_lMemberList[_i];
            if (_memberInfo == null)
            {
                continue;
            }

            if (_memberInfo.uId == _uId)
            {
                return _memberInfo;
            }
        }
        return null;
    }

    public void setGuildPost(EWCGGuildPost _guildPost)
    {
        if (_m_eGuildPost == _guildPost)
        {
            return;
        }

        _m_eGuildPost = _guildPost;
    }

    public void setDonateReqInfoList(List<Common.Common_GuildReqDonateInfo> _donateReqList)
    {
        if (_donateReqList == null)
        {
            return;
        }

        // A null list keeps the current requests; otherwise every local request, including any the
        // UI has locked, is replaced by the server entries in order.
        _m_lDonateReqInfoList.Clear();
        for (int _i = 0; _i < _donateReqList.Count; _i++)
        {
            _m_lDonateReqInfoList.Add(new WCGGuildDonateReqInfo(_donateReqList[_i]));
        }
    }

    public void setDonateLogList(List<Common.Common_GuildDonateInfo> _donateLogList)
    {
        if (_donateLogList == null)
        {
            return;
        }

        // Rebuilt in server order; getNewDonateNoticeList later filters it by the last viewed
        // time.
        _m_lDonateLogList.Clear();
        for (int _i = 0; _i < _donateLogList.Count; _i++)
        {
            _m_lDonateLogList.Add(new WCGGuildDonateLog(_donateLogList[_i]));
        }
    }

    //更新捐赠请求
    public WCGGuildDonateReqInfo onUpdateDonateReqInfo(Common.Common_GuildReqDonateInfo _guildReqDonate)
    {
        if (_guildReqDonate == null)
        {
            return null;
        }

        // Upsert keyed on request id: unknown ids are appended, known ones refreshed in place, and
        // either way the local object is returned.
        WCGGuildDonateReqInfo _donateReqInfo = getDonateReqInfoByReqId(_guildReqDonate.getId());

        //申请不存在
        if (_donateReqInfo == null)
        {
            _donateReqInfo = new WCGGuildDonateReqInfo(_guildReqDonate);
            _m_lDonateReqInfoList.Add(_donateReqInfo);
        }
        //申请已存在
        else
        {
            _donateReqInfo.refreshReqInfo(_guildReqDonate);
        }

        return _donateReqInfo;
    }

    public void TryRemoveDonateReq(long _reqId)
    {
        // First step of a two-step removal. The request is disabled, and it is removed with
        // ON_REMOVE_GUILD_DONATE_REQ only if the UI holds no lock on it. A locked request stays
        // listed, disabled, until setDonateReqClientUnlock removes it. An already disabled request
        // returns early, so repeat calls do nothing.
        WCGGuildDonateReqInfo _donateReqInfo = getDonateReqInfoByReqId(_reqId);
        //根本不在本地
        if (_donateReqInfo == null)
        {
            return;
        }

        //非可用状态
        if (!_donateReqInfo.isEnable)
        {
            return;
        }
        //置为不可用
        _donateReqInfo.disable();

        //判断是否加锁的对象
        //未加锁，则删除
        if (!_donateReqInfo.isLockByClicnt)
        {
            _m_lDonateReqInfoList.Remove(_donateReqInfo);
            //通知界面刷新
            WinMsg.SendMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _donateReqInfo.reqId);
            return;
        }
    }

    //请求界面解锁
    public void setDonateReqClientUnlock(WCGGuildDonateReqInfo _donateReq)
    {
        if (_donateReq == null)
        {
            return;
        }

        // Second step: the unlock always happens, but removal and the ON_REMOVE_GUILD_DONATE_REQ
        // message follow only if the request is already disabled, as TryRemoveDonateReq leaves a
        // locked one; an enabled request stays listed.
        _donateReq.setUnlock();
        //非可用状态
        if (!_donateReq.isEnable)
        {
            _m_lDonateReqInfoList.Remove(_donateReq);
            //通知界面刷新
            WinMsg.SendMsg(WinMsgType.ON_REMOVE_GUILD_DONATE_REQ, _donateReq.reqId);
            return;
        }
    }

    //捐赠请求中，到达指定的修量
    public void onRetGuildDonateLog(Common.Common_GuildDonateInfo _donateLog)
    {
        if (_donateLog == null)
        {
            return;
        }

        // Logs for requests not held locally are dropped entirely and not added to the log list
        // either.
        WCGGuildDonateReqInfo _guildReqInfo = getDonateReqInfoByReqId(_donateLog.getReqId());
        //本地没请求
        if (_guildReqInfo == null)
        {
            return;
        }
        //捐赠请求，处理捐赠日志
        _guildReqInfo.onAddNewDonateLog(_donateLog);

        //自己捐赠成功，添加到日志记录表中
        if (_guildReqInfo.isPlayerSelf)
        {
            // Only logs on requests whose isPlayerSelf is true are also kept in the guild log
            // list.
            _m_lDonateLogList.Add(new WCGGuildDonateLog(_donateLog));
        }

    }

    /// <summary>
    /// Cut-off used by getNewDonateNoticeList; logs at or before it are treated as seen.
    /// </summary>
    public void setLastDonateLogTime(int _lastDonateLogTime)
    {
        if (_m_iLastDonateLogTime == _lastDonateLogTime)
        {
            return;
        }
        _m_iLastDonateLogTime = _lastDonateLogTime;
    }

    /// <summary>
    /// Starts the request cooldown with deadline = truncated realtimeSinceStartup + seconds. The
    /// remaining value is primed with the raw seconds so isCanSendDonateReq is correct before the
    /// next frame. Passing 0 or less allows sending at once, and the next frame stops the
    /// countdown.
    /// </summary>
    public void setDoneSendDonateReqCD(int _nextDonateReqRemainSec)
    {
        //当前本地时间，加上服务器下次可发送协助请求的剩余时间，记录下次可发送协助请求的时间
        _m_fDoneSendDonateReqCDTime = (long)Time.realtimeSinceStartup + _nextDonateReqRemainSec;
        //下次可发送协助请求 剩余时间 赋初值
        _m_lLeftSendDonateReqCDTime = _nextDonateReqRemainSec;
        //开启下次可发送协助请求剩余时间的运算
        _m_bIsStopSendDonateReqCDTime = false;
    }

    public void setNextRefreshDonatePointRemainSec(int _remainSec)
    {
        if (_m_iNextRefreshDonatePointTime == _remainSec)
        {
            return;
        }
        //当前本地时间，加上服务器下次刷新个人可发送协助请求的剩余时间，记录下次刷新个人可发送协助请求的时间
        _m_iNextRefreshDonatePointTime = _remainSec + (long)Time.realtimeSinceStartup;
        // Seeded with the raw seconds; the frame update replaces it with deadline minus now.
        _m_iLeftRefreshDonatePointTime = _remainSec;
        _m_bIsStopTickRefreshDonatePointTime = false;
    }

    //--------------------------------红点----------------------------------------------------------------------------
    //获取公会协助的红点数量
    public int getDonateRedTipNum()
    {
        // Yields 0, 1 or 2: one point for being able to send a request and one for having a
        // request to donate to.
        int _rednumber = 0;

        //可发送协助请求
        if (isCanSendDonateReq())
        {
            _rednumber += 1;
        }
        //可捐赠未捐赠的卡片
        if (isPlayerCanDonateCard())
        {
            _rednumber += 1;
        }

        return _rednumber;
    }

    //获取是否能发送捐赠请求
    public bool isCanSendDonateReq()
    {
        //当前CD时间<= 0
        return _m_lLeftSendDonateReqCDTime <= 0;
    }


    private void _onCardChipChanged(params object[] objs)
    {
        // The third message argument is unboxed as long and compared with each request's card id,
        // so it must be a boxed long or the cast throws. Only matching requests refresh their
        // state.
        long _uId = (long)objs[2];
        //对公会中的捐赠申请，刷新协助请求状态
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
            WCGGuildDonateReqInfo _donateReqInfo = _m_lDonateReqInfoList[_i];
            if (_donateReqInfo == null || _donateReqInfo.reqCardId != _uId)
            {
                continue;
            }

            _donateReqInfo.refreshDonateReqState();
        }
    }

    private void _onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        // Any currency change refreshes every request, whatever the currency type or amounts.
        for (int _i = 0; _i < _m_lDonateReqInfoList.Count; _i++)
        {
	        WCGGuildDonateReqInfo _donateReqInfo = _m_lDonateReqInfoList[_i];
            _donateReqInfo.refreshDonateReqState();
	    }
    }
    //--------------------------------update----------------------------------------------------------------------------

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        // Discarding first keeps at most one frame task per instance even if this is called again.
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onUpdate);
    }

    private void _onUpdate()
    {
        // The three countdowns run independently each frame, and each checks its own stop flag.
        _onUpdateDailySignRemainTime();
        _onUpdateSendDonateReqCD();
        _onUpdateNextRefreshDonatePointTime();
    }

    private void _onUpdateDailySignRemainTime()
    {
        //未签到 || 更新剩余时间计数停止
        if (!_m_bIsDailySigned
            || _m_bIsStopNextSignRemainTime)
        {
            return;
        }
        //下次签到剩余时间 = 下次签到的时间 - 当前本地时间
        _m_lLeftNextSignRemainTime = _m_lNextSignRemainSec - (long)Time.realtimeSinceStartup;

        //下次签到剩余时间 <= 0
        if (_m_lLeftNextSignRemainTime <= 0)
        {
            // Once the deadline passes, the player counts as unsigned again and
            // ON_GUILD_DAILY_SIGN is sent. Example: deadline 80 at realtimeSinceStartup 80.4 gives
            // 0 and triggers the reset.
            _resetDailySignState();
            return;
        }
    }

    private void _onUpdateSendDonateReqCD()
    {
        //停止下次可发送协助请求剩余时间的运算
        if (_m_bIsStopSendDonateReqCDTime)
        {
            return;
        }

        //下次可发送协助请求剩余时间 = 下次可发送协助请求的时间 - 当前时间
        _m_lLeftSendDonateReqCDTime = _m_fDoneSendDonateReqCDTime - (long)Time.realtimeSinceStartup;

        //下次可发送协助请求剩余时间 <= 0
        if (_m_lLeftSendDonateReqCDTime <= 0)
        {
            // Stopping freezes the remaining value at 0 or below, which keeps isCanSendDonateReq
            // true until setDoneSendDonateReqCD runs again.
            _m_bIsStopSendDonateReqCDTime = true;
            return;
        }

    }

    private void _onUpdateNextRefreshDonatePointTime()
    {
        if (_m_bIsStopTickRefreshDonatePointTime)
        {
            return;
        }
        //下次刷新可领取个人点数剩余时间 = 下次刷新可领取个人点数的时间 - 当前本地时间
        _m_iLeftRefreshDonatePointTime = _m_iNextRefreshDonatePointTime - (long)Time.realtimeSinceStartup;
  

        if (_m_iLeftRefreshDonatePointTime <= 0)
        {
            // The flag is set before the refresh request, so this fires once per deadline; ticking
            // resumes only when setNextRefreshDonatePointRemainSec is called again.
            _m_bIsStopTickRefreshDonatePointTime = true;
            WCGSingleton<WCGGuildMgr>.instance.reqRefreshDonatePoint();
            return;
        }
    }

}
