/*
 * Keeps the client-side copy of the player's guild state in a singleton and talks to the server
 * about it. The req* methods at the end send guild messages, and the server's replies come back
 * through the on* handlers. Each handler either rebuilds one of the cached lists or patches the
 * WCGGuildInfo object, then broadcasts a WinMsg so open windows can refresh. The guild object is
 * created only by onRetPlayerGuildInfo, so until that reply arrives the member, apply, chat and
 * donate handlers ignore their data. The chat cooldown is a local deadline measured in
 * Time.realtimeSinceStartup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using ZALSALIO.p014_GuildOp;

using Common;

/// <summary>
/// 工会信息管理器
/// </summary>
public class WCGGuildMgr : WCGSingleton<WCGGuildMgr> {

    /// <summary>
    /// 自己所属的公会
    /// </summary>
    private WCGGuildInfo _m_giGuild = null;
    /// <summary>
    /// 当前的加入工会CD
    /// </summary>
    private int _m_iJoinGuildCD = 0;
    /// <summary>
    /// 发送公会发言CD结束的时间点
    /// </summary>
    private float _m_fDoneChatCDTime = 0;

    /// <summary>
    /// 当前推荐的工会列表
    /// </summary>
    private List<WCGCommonGuildInfo> _m_lRecommendGuildList = new List<WCGCommonGuildInfo>();

    /// <summary>
    /// 当前申请加入的工会列表
    /// </summary>
    private List<WCGCommonGuildInfo> _m_lRequestJoinGuildList = new List<WCGCommonGuildInfo>();

    /// <summary>
    /// 当前搜索到的工会
    /// </summary>
    private List<WCGCommonGuildInfo> _m_lSearchGuildList = new List<WCGCommonGuildInfo>();

    /// <summary>
    /// 已经发出过搜索请求
    /// </summary>
    private bool _m_bHasSearchResult = false;

    #region Public Get Function ====》

    /// <summary>
    /// 自己所属的公会信息
    /// </summary>
    public WCGGuildInfo guild { get { return _m_giGuild; } }

    /// <summary>
    /// 推荐的公会列表
    /// </summary>
    public List<WCGCommonGuildInfo> recommendGuildList {
        get {
            // Returns the manager's own list, not a copy, so any change a caller makes is seen by
            // the manager, and the next reply handler clears it in place.
            return _m_lRecommendGuildList;
        }
    }

    /// <summary>
    /// 申请加入的工会列表
    /// </summary>
    public List<WCGCommonGuildInfo> requestJoinGuildList {
        get {
            return _m_lRequestJoinGuildList;
        }
    }

    /// <summary>
    /// 搜索过的公会列表
    /// </summary>
    public List<WCGCommonGuildInfo> searchGuildList {
        get {
            return _m_lSearchGuildList;
        }
    }

    /// <summary>
    /// 加入公会CD
    /// </summary>
    public int joinGuildCD {
        get {
            return _m_iJoinGuildCD;
        }
    }

    /// <summary>
    /// 是否已请求过搜索
    /// </summary>
    public bool hasSearchResult {
        get {
            return _m_bHasSearchResult;
        }
    }

    #endregion <====

    #region Public Function ====》
    /// <summary>
    /// 清空工会
    /// </summary>
    public void clear() {
        // Keeps the guild object itself and only resets it; the request-join list and the search
        // flag are handled separately by clearRequestJoinGuildList and resetSarchResult.
        if (_m_giGuild != null) {
            _m_giGuild.reset();
        }
        _m_iJoinGuildCD = 0;
        _m_fDoneChatCDTime = 0f;

        _m_lRecommendGuildList.Clear();
        _m_lSearchGuildList.Clear();
    }

    /// <summary>
    /// 能否发送公会聊天内容
    /// </summary>
    public bool canSendChat() {
        // Example: setSendChatCD at realtime 100 with a configured cooldown of 5 gives a deadline
        // of 105, so this returns false until the clock reaches 105.
        if (Time.realtimeSinceStartup >= _m_fDoneChatCDTime) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 发送完消息设置CD
    /// </summary>
    public void setSendChatCD() {
        // The cooldown length comes from the general config table; Unity's realtimeSinceStartup
        // keeps running regardless of timeScale, so a paused or slowed game does not stretch the
        // cooldown.
        _m_fDoneChatCDTime = Time.realtimeSinceStartup + WCGSingleton<WCGRefCoreMgr>.instance.general.guild_chat_send_cd_sec;
    }

    /// <summary>
    /// 玩家是否已经加入了公会
    /// </summary>
    public bool HasGuild() {
        // A guild object with Id 0 or below, for example after clear(), counts as having no guild.
        return _m_giGuild != null && _m_giGuild.Id > 0;
    }

    /// <summary>
    /// 重置搜索结果
    /// </summary>
    public void resetSarchResult() {
        _m_bHasSearchResult = false;
        _m_lSearchGuildList.Clear();
    }

    /// <summary>
    /// 玩家是否能捐赠卡牌
    /// </summary>
    public bool isPlayerCanDonateCard() {
        // Without a guild, the donate checks return false and the lookup returns null instead of
        // touching the guild object.
        if (!HasGuild()) return false;

        return _m_giGuild.isPlayerCanDonateCard();
    }

    /// <summary>
    /// 是否可以发送捐赠请求
    /// </summary>
    public bool isCanSendDonateReq() {
        if (!HasGuild()) return false;

        return _m_giGuild.isCanSendDonateReq();
    }

    /// <summary>
    /// 获得捐赠请求信息
    /// </summary>
    public WCGGuildDonateReqInfo getDonateReqInfo(long _reqId) {
        if (!HasGuild()) return null;

        return _m_giGuild.getDonateReqInfoByReqId(_reqId);
    }

    #endregion <====

    #region Ret Msg Deal Function ====》

    /// <summary>
    /// 返回玩家所属的工会信息
    /// </summary>
    public void onRetPlayerGuildInfo(ZALSALIO_014_001_RetPlayerGuildInfo _msg) {
        // Each reply builds a fresh WCGGuildInfo, so members, applies, chat and donate data cached
        // on the previous object are dropped until their own replies arrive again.
        _m_giGuild = new WCGGuildInfo(_msg.getGuildInfo() ,_msg.getIsSigned(), _msg.getNextSignRemainSec(), 
            _msg.getLastGuildDonateLogTimeTag(), _msg.getNextDonateReqRemainSec(), _msg.getNextRefreshDonatePointRemainSec());

        // The post arrives as a raw number and is cast straight to EWCGGuildPost without a range
        // check.
        _m_giGuild.setGuildPost((EWCGGuildPost)_msg.getGuildPost());
        _m_iJoinGuildCD = _msg.getJoinGuildCD();  
        
        WinMsg.SendMsg(WinMsgType.ON_RET_PLAYER_GUILD_INFO);
    }

    /// <summary>
    /// 获取捐赠最新信息
    /// </summary>
    public List<WCGGuildDonateLogNotice> getDonateLogNewestNotice() {
        // Returns a new empty list rather than null when there is no guild, so callers can iterate
        // the result without checking it.
        if (!HasGuild()) return new List<WCGGuildDonateLogNotice>();

        return _m_giGuild.getNewDonateNoticeList();
    }

    /// <summary>
    /// 返回推荐公会列表
    /// </summary>
    public void onRetQueryGuildList(List<Common_GuildInfo> _guildList) {
        // Rebuilds the list from scratch on every reply. The incoming list must not be null, and
        // null entries are skipped, so the result can be shorter than the server list.
        _m_lRecommendGuildList.Clear();

        Common_GuildInfo tempInfo = null;
        for (int i = 0; i < _guildList.Count; i++) {
            tempInfo = _guildList[i];
            if (tempInfo == null) continue;

            _m_lRecommendGuildList.Add(new WCGCommonGuildInfo(tempInfo));
        }

        WinMsg.SendMsg(WinMsgType.ON_RET_QUERY_GUILD_LIST);
    }

    /// <summary>
    /// 返回申请加入的工会列表
    /// </summary>
    public void onRetRequestJoinGuildList(List<Common_GuildInfo> _guildList) {
        // Same rebuild pattern as the recommend list, but this reply replaces whatever
        // onAddApplyGuild appended locally in the meantime.
        _m_lRequestJoinGuildList.Clear();

        Common_GuildInfo tempInfo = null;
        for (int i = 0; i < _guildList.Count; i++) {
            tempInfo = _guildList[i];
            if (tempInfo == null) continue;

            _m_lRequestJoinGuildList.Add(new WCGCommonGuildInfo(tempInfo));
        }

        WinMsg.SendMsg(WinMsgType.ON_RET_REQUEST_JOIN_GUILD_LIST);
    }

    /// <summary>
    /// 返回搜索的公会列表
    /// </summary>
    public void onRetSearchGuild(List<Common_GuildInfo> _guildList) {
        _m_lSearchGuildList.Clear();

        Common_GuildInfo tempInfo = null;
        for (int i = 0; i < _guildList.Count; i++) {
            tempInfo = _guildList[i];
            if (tempInfo == null) continue;

            _m_lSearchGuildList.Add(new WCGCommonGuildInfo(tempInfo));
        }

        // The flag is set even when every entry was null or the list was empty.
        _m_bHasSearchResult = true;

        // The message carries the manager's own list object, so receivers see later clears and
        // rebuilds of the same instance.
        WinMsg.SendMsg(WinMsgType.ON_RET_SEARCH_GUILD_LIST, new object[] { _m_lSearchGuildList });
    }

    /// <summary>
    /// 返回公会成员列表
    /// </summary>
    public void onRetGuildMemberList(List<Common_GuildMemberInfo> _memberList) {
        // Member, apply and chat list replies are dropped while HasGuild is false; nothing is kept
        // back for later.
        if (!HasGuild()) return;

        _m_giGuild.setMemberList(_memberList);

        WinMsg.SendMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE);
    }

    /// <summary>
    /// 返回公会申请者列表
    /// </summary>
    public void onRetGuildApplyList(List<Common_GuildApplyInfo> _applyList) {
        if (!HasGuild()) return;

        _m_giGuild.setApplyList(_applyList);

        WinMsg.SendMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE);
    }

    /// <summary>
    /// 返回公会聊天记录
    /// </summary>
    public void onRetGuildChatList(List<Common_GuildChatInfo> _chatList) {
        if (!HasGuild()) return;

        _m_giGuild.setChatList(_chatList);

        WinMsg.SendMsg(WinMsgType.ON_GUILD_CHAT_LIST_CHANGE, new object[] { _m_giGuild.chatList });
    }

    /// <summary>
    /// 接收到主动刷新公会成员
    /// </summary>
    public void onRefreshMembers(List<Common_GuildMemberInfo> _memberList) {
        // An empty or null push is ignored before any message is sent.
        if (!HasGuild() || _memberList == null || _memberList.Count == 0) return;

        Common_GuildMemberInfo tempMember = null;

        List<WCGGuildMemberInfo> refreshGuildMemberList = new List<WCGGuildMemberInfo>();
        WCGGuildMemberInfo refreshmemberInfo = null;

        for (int i = 0; i < _memberList.Count; i++) {
            tempMember = _memberList[i];
            if (tempMember == null) continue;

            //查询的当前公会成员
            refreshmemberInfo = _m_giGuild.getMemberInfo(tempMember.getUid());
            // Only members already cached are updated; a pushed uid that is not in the local
            // member list is skipped, not added.
            if (refreshmemberInfo == null) continue;

            //刷新成员数据
            refreshmemberInfo.setMember(tempMember);

            refreshGuildMemberList.Add(refreshmemberInfo);

            //如果是自己就刷新自己的职位
            if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(refreshmemberInfo.uId)) {
                // Goes through the singleton's guild property, which is the same object as
                // _m_giGuild, so the player's own post stays in sync with the member row.
                WCGSingleton<WCGGuildMgr>.instance.guild.setGuildPost(refreshmemberInfo.guildPost);
            }

            WCGSingleton<WCGOtherPlayerMgr>.instance.removeOtherPlayer(refreshmemberInfo.uId);
        }

        // The list holds only members that matched and were updated, so it can be empty even
        // though the push was not.
        WinMsg.SendMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, new object[] { refreshGuildMemberList });
    }
    /// <summary>
    /// 接收到主动刷新公会信息
    /// </summary>
    public void onUpdateGuildInfo(Common_GuildInfo _guildInfo) {
        // Checks only for null, not HasGuild, so the update is applied even to a guild object
        // whose Id is 0 or below.
        if (_guildInfo == null || _m_giGuild == null) return;

        _m_giGuild.setGuild(_guildInfo);
        WinMsg.SendMsg(WinMsgType.ON_RET_PLAYER_GUILD_INFO);
    }

    /// <summary>
    /// 接收被踢
    /// </summary>
    public void onQuitGuild() {
        if (!HasGuild()) return;

        // Clears first so windows reacting to ON_QUIT_GUILD already see the reset state; then
        // every scheduled local notification is cancelled.
        clear();

        WinMsg.SendMsg(WinMsgType.ON_QUIT_GUILD);
        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 有新的玩家加入公会
    /// </summary>
    public void onAddNewMember(Common_GuildMemberInfo _memberInfo) {
        if (!HasGuild()) return;

        _m_giGuild.addMember(_memberInfo);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE);
    }

    /// <summary>
    /// 公会成员被移除
    /// </summary>
    public void onRemoveMember(long _uId) {
        if (!HasGuild()) return;

        _m_giGuild.removeMember(_uId);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE);

        // Once the member is removed, any donate request that player had open is looked up by
        // their uid and removed as well; no separate donate message is sent for it.
        WCGGuildDonateReqInfo donateReqInfo = _m_giGuild.getDonateReqInfoByReqPlayeUId(_uId);
        if (donateReqInfo != null) {
            _m_giGuild.TryRemoveDonateReq(donateReqInfo.reqId);
        }
    }

    /// <summary>
    /// 增加新的公会申请者
    /// </summary>
    public void onAddApplyPlayer(Common_GuildApplyInfo _applyInfo) {
        if (!HasGuild()) return;

        _m_giGuild.addApply(_applyInfo);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE);
    }

    /// <summary>
    /// 玩家申请公会成功
    /// </summary>
    public void onAddApplyGuild(Common_GuildInfo _ApplyGuild) {
        // Needs no guild and sends no message. Duplicates are not filtered here;
        // isAlreadyApplyGuild can be used to check before applying.
        if (_ApplyGuild == null) return;

        _m_lRequestJoinGuildList.Add(new WCGCommonGuildInfo(_ApplyGuild));
    }

    /// <summary>
    /// 移除公会申请
    /// </summary>
    public void onRemoveApply(long _sId) {
        if (!HasGuild()) return;

        _m_giGuild.removeApply(_sId);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE);
    }

    /// <summary>
    /// 增加新的公会聊天内容
    /// </summary>
    public void onAddChat(Common_GuildChatInfo _chatInfo) {
        if (!HasGuild()) return;

        _m_giGuild.addChat(_chatInfo);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_CHAT_LIST_CHANGE, new object[] { _m_giGuild.chatList });
    }

    /// <summary>
    /// 公会成员在线状态发生变化
    /// </summary>
    public void onGuildMemberOnlineStateChange(long _uid, bool _isOnline) {
        if (!HasGuild()) return;

        WCGGuildMemberInfo memberInfo = _m_giGuild.getMemberInfo(_uid);
        if (memberInfo == null) return;

        // The UI is notified only when setOnline returns true; the same pattern applies to
        // setNewState below.
        if (memberInfo.setOnline(_isOnline)) {
            WinMsg.SendMsg(WinMsgType.ON_MEMBER_ONLINE_STATE_CHANGE, new object[] { memberInfo });
        }
    }

    /// <summary>
    /// 公会成员玩家协议状态发生变化
    /// </summary>
    public void onGuildMemberUserStateChange(long _uid, EWCGUserState _newState) {
        if (!HasGuild()) return;

        WCGGuildMemberInfo memberInfo = _m_giGuild.getMemberInfo(_uid);
        if (memberInfo == null) return;

        if (memberInfo.setNewState(_newState)) {
            WinMsg.SendMsg(WinMsgType.ON_MEMBER_USER_STATE_CHANGE, new object[] { memberInfo });
        }
    }

    /// <summary>
    /// 返回公会捐赠请求列表
    /// </summary>
    public void onRetGuildReqDonateList(List<Common_GuildReqDonateInfo> _guildReqDonateList) {
        if (!HasGuild()) return;
        _m_giGuild.setDonateReqInfoList(_guildReqDonateList);
        WinMsg.SendMsg(WinMsgType.ON_RET_GUILD_DONATE_REQ_LIST);

        // Cancels all scheduled local notifications whenever a fresh donate request list arrives.
        WCGSDKAPILocalPushMono.instance.CleanAllNotification();
    }

    /// <summary>
    /// 返回公会捐赠记录
    /// </summary>
    public void onRetGuildDonateLogList(List<Common_GuildDonateInfo> _guildDonateList) {
        if (!HasGuild()) return;

        _m_giGuild.setDonateLogList(_guildDonateList);
        WinMsg.SendMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG_LIST);
    }

    /// <summary>
    /// 接受到公会捐赠请求创建/更新
    /// </summary>
    public void onRetGuildReqDonate(Common_GuildReqDonateInfo _guildReqDonate) {
        if (!HasGuild()) return;

        // Whatever onUpdateDonateReqInfo returns is broadcast as is, including a null result.
        WCGGuildDonateReqInfo donateReqInfo = _m_giGuild.onUpdateDonateReqInfo(_guildReqDonate);
        WinMsg.SendMsg(WinMsgType.ON_UPDATE_GUILD_DONATE_REQ, new object[] { donateReqInfo });
    }

    /// <summary>
    /// 接受推送过来的捐赠请求过期
    /// </summary>
    public void onRetRemoveGuildDonateReq(long _guildId, long _reqId) {
        if (!HasGuild()) return;
        // A pushed expiry for a different guild id is ignored; a matching one is removed without
        // any UI message.
        if (_m_giGuild.Id != _guildId) return;

        _m_giGuild.TryRemoveDonateReq(_reqId);
    }

    /// <summary>
    /// 设置捐赠的解锁状态
    /// </summary>
    public void setDonateReqClientUnlock(WCGGuildDonateReqInfo _donateReq) {
        if (!HasGuild()) return;
        guild.setDonateReqClientUnlock(_donateReq);
    }

    /// <summary>
    /// 获得某一个捐赠历史
    /// </summary>
    public void onRetGuildDonateLog(Common_GuildDonateInfo _donateLog) {
        if (!HasGuild()) return;
        _m_giGuild.onRetGuildDonateLog(_donateLog);

        // The log must not be null, because its request id is read for the message after it has
        // been handed to the guild.
        WinMsg.SendMsg(WinMsgType.ON_RET_GUILD_DONATE_LOG, new object[] { _donateLog.getReqId() });
    }

    /// <summary>
    /// 设置公会发送捐赠请求的CD
    /// </summary>
    public void setGuildSendDonateReqCD(int _nextDonateReqRemainSec) {
        if (!HasGuild()) return;
        _m_giGuild.setDoneSendDonateReqCD(_nextDonateReqRemainSec);
        WinMsg.SendMsg(WinMsgType.ON_GUILD_SEND_DONATE_REQ_CD_CHG);
    }

    /// <summary>
    /// 接收刷新公会捐赠剩余次数
    /// </summary>
    public void onRetRefreshDonatePoint(int _nextRefreshDonatePointRemainSec) {
        if (!HasGuild()) return;
        _m_giGuild.setNextRefreshDonatePointRemainSec(_nextRefreshDonatePointRemainSec);
    }
    #endregion <====

    #region TempDone ====》
    /// <summary>
    /// 清空加入公会列表
    /// </summary>
    public void clearRequestJoinGuildList() {
        _m_lRequestJoinGuildList.Clear();
    }

    /// <summary>
    /// 重置发送气泡CD时间
    /// </summary>
    public void resetSendChatCD() {
        _m_fDoneChatCDTime = 0f;
    }


    /// <summary>
    /// 获得指定格式的推荐列表
    /// </summary>
    /// <param name="_startIdx">起始index</param>
    /// <param name="_count">获得数量</param>
    public List<WCGCommonGuildInfo> getRecommendList(int _startIdx, int _count) {
        // Example: with 15 recommended guilds, start 10 and count 10 returns indices 10 to 14 (5
        // items); a start at or past 15 returns an empty list.
        List<WCGCommonGuildInfo> tempList = new List<WCGCommonGuildInfo>();

        for (int i = _startIdx; i < _startIdx + _count; i++) {
            if (i >= _m_lRecommendGuildList.Count) break; ;
            tempList.Add(_m_lRecommendGuildList[i]);
        }
         return tempList;
    }

    /// <summary>
    /// 获得默认加入条件
    /// </summary>
    public long getDefaultJoinGradeId() {
        // Falls back to 1 when the configured join condition list is empty; otherwise uses its
        // first entry, e.g. [3, 5, 8] gives 3.
        List<long> gradeIdList = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_condition_list;
        if (gradeIdList.Count == 0) {
            return 1;
        } else {
            return gradeIdList[0];
        }
    }

    /// <summary>
    /// 获取红点数量
    /// </summary>
    public int getRedTipNum() {
        // Example: 2 pending applicants, 3 donate red tips and the shop flash icon on give 6;
        // without a guild the result is always 0.
        int tempNum = 0;
        if (!HasGuild()) return tempNum;

        tempNum += _m_giGuild.applyList.Count;
        tempNum += _m_giGuild.getDonateRedTipNum();
        
        if( LANRARIAGuildShopMgr.instance.IsHaveFlashIcon )
        {
            tempNum += 1;
        }

        return tempNum;
    }

    #endregion <====

    #region 是否已经申请过某工会

    /// <summary>
    /// Linear scan of the request-join list by guild Id that skips null entries; it returns true on
    /// the first match.
    /// </summary>
    public bool isAlreadyApplyGuild( long _guildId )
    {
        WCGCommonGuildInfo info = null;
        for(int i = 0; i < _m_lRequestJoinGuildList.Count; ++ i )
        {
            info = _m_lRequestJoinGuildList[i];
            if( info == null )
            {
                continue;
            }

            if( info.Id == _guildId )
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region 重置公会捐赠时间标记
    public void refreshDonateTotalTimeTag(int _timeTag) {

        if (!HasGuild()) return;
        // Only the local timestamp is stored; reqRefreshDonateTotalTimeTag is the matching request
        // that sends a time tag to the server.
        _m_giGuild.setLastDonateLogTime(_timeTag);

    }

    #endregion

    #region 公会推送
    /// <summary>
    /// 公会推送 【通过玩家能否自己捐赠卡牌】来处理
    /// </summary>
    /// <param name="_pushObj"></param>
    public void FillPushDataByGuildDonate(WCGLocalPushObj _pushObj)
    {
        if (_pushObj == null)
        {
            return;
        }

        // -1 is passed when the player has no guild; otherwise the guild's remaining
        // donate-request cooldown is used.
        long tempRemainTime = -1;
        if (HasGuild())
        {
            tempRemainTime = _m_giGuild.leftSendDonateReqCDTime;
        }

        _pushObj.SetPushTime(tempRemainTime);
    }

    #endregion

    #region Send Function ====>

    /// <summary>
    /// Each request builds a message with WCGGSWriter_014_GuildOp and sends it through
    /// sendMsgByLog; the reply comes back through the matching on* handler. The requests from
    /// reqGuildDailySign onward return silently without a guild, because they need its Id.
    /// </summary>
    public void reqPlayerGuildInfo() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_001_ReqPlayerGuildInfo());
    }

    public void reqRequestJoinGuildList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_003_ReqRequestJoinGuildList());
    }

    public void reqQueryGuildList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_002_ReqQueryGuildList());
    }

    public void reqJoinGuild(long _guildId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_004_ReqJoinGuild(_guildId));
    }

    public void reqCancelJoinGuild(long _guildId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_005_ReqCancelJoinGuild(_guildId));
    }

    public void reqCreateGuild(
    string _name,
    string _manifesto,
    long _iconId,
    long _nationalId,
    long _limitGrades,
    EWCGGuildJoinLimit _joinLimit) {
        // The join limit enum goes into the message as its int value; the other fields are copied
        // unchanged.
        OBLANOR_GuildBaseInfo info = new OBLANOR_GuildBaseInfo();

        info.setGuildName(_name);
        info.setManifesto(_manifesto);
        info.setGuildIcon(_iconId);
        info.setNational(_nationalId);
        info.setJoinGrades(_limitGrades);
        info.setJoinLimit((int)_joinLimit);

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_006_ReqCreateGuild(info));
    }

    public void reqSearchGuild(string _searchTxt) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_007_ReqSearchGuild(_searchTxt));
    }

    public void reqGuildMemberList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_008_ReqGuildMemberList());
    }

    public void reqTransferGuildMaster(long _toUid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_009_ReqTransferGuildMaster(_toUid));
    }

    public void reqLeaveGuild() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_010_ReqLeaveGuild());
    }

    public void reqKickOutMember(long _uId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_011_ReqKickOutMember(_uId));
    }

    public void reqChangeMemberPost(long _uId, EWCGGuildPost _guildPost) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_012_ReqChangeMemberPost(_uId, _guildPost));
    }
    public void reqDisbandGuild() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_014_ReqDisbandGuild());
    }

    public void reqGuildApplyList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_015_ReqGuildApplyList());
    }

    public void reqDealGuildApply(long _uid, bool _isAccept) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_016_ReqDealGuildApply(_uid, _isAccept));
    }

    public void reqLoadGuildChatList() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_017_ReqLoadGuildChatList());
    }

    public void reqReqSendGuildChat(string _chatContent, EWCGChatMsgType _msgType) {
        // Does not check canSendChat or call setSendChatCD itself; callers have to pair those with
        // this send.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_018_ReqSendGuildChat(_chatContent, (int)_msgType));
    }

    public void reqChangeGuildName(string _name) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_019_ReqChangeGuildName(_name));
    }

    public void reqChangeGuildIcon(long _iconId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_020_ReqChangeGuildIcon(_iconId));
    }

    public void reqChangeGuildNationalIcon(long _iconId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_021_ReqChangeGuildNational(_iconId));
    }

    public void reqChangeGuildJoinGrades(long _joinGrades) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_022_ReqChangeGuildJoinGrades(_joinGrades));
    }

    public void reqChangeGuildJoinLimit(int _joinLimt) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_023_ReqChangeGuildJoinLimit(_joinLimt));
    }

    public void reqChangeGuildManifesto(string _manifesto) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_024_ReqChangeGuildManifesto(_manifesto));
    }

    public void reqGuildDailySign() {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_030_ReqGuildDailySign(_m_giGuild.Id));
    }

    public void reqGuildReqDonateList() {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_031_ReqGuildReqDonateList(_m_giGuild.Id));
    }

    public void reqGuildDonateLogList() {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_032_ReqGuildDonateLogList(_m_giGuild.Id));
    }

    public void reqSendGuildDonate(long _cardId) {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_033_ReqSendGuildDonate(_m_giGuild.Id, _cardId));
    }

    public void reqDoGuildDonate(long _reqDonateId, long _cardId) {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_034_ReqDoGuildDonate(_m_giGuild.Id, _reqDonateId, _cardId));
    }

    /// <summary>
    /// 刷新公会捐赠信息次数
    /// </summary>
    /// <param name="_timeTag"></param>
    public void reqRefreshDonateTotalTimeTag(int _timeTag) {
        if (!HasGuild()) return;

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_037_ReqRefreshDonateTotalTimeTag(_m_giGuild.Id, _timeTag));
    }

    /// <summary>
    /// 请求刷新公会剩余捐赠数量重置时间
    /// </summary>
    public void reqRefreshDonatePoint() {
        if (!HasGuild()) return;
        // Guarded by HasGuild like the other donate requests, but unlike them it sends no guild
        // id.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_014_GuildOp.make_039_ReqRefreshDonatePoint());
    }

    #endregion <====
}
