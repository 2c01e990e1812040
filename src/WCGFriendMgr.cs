/*
 * Holds the client's friend, friend-request and recommendation lists. It sends friend operations
 * to the server through one writer per operation, and applies the server's replies and pushes to
 * the lists. A reply to a list request replaces the whole list. A push adds or removes one entry,
 * skips duplicate uids, and broadcasts a window message only when something changed. Chat pushes
 * and loaded chat history go to the matching friend object. It also keeps a friend-chat send
 * cooldown measured against realtime since startup, and counts red-dot items.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using Common;
using ZALSALIO;
using ZALSALIO.p007_FriendOp;
using OBLANOR;
public class WCGFriendMgr : WCGSingleton<WCGFriendMgr>
{
    /** 当前是否邀请你好友 */
    public Action<long, bool> queryIsApplyingDelegate;

    /** 已经有的好友列表 */
    private List<LANRARIAFriendInfo> _m_lFirendList = new List<LANRARIAFriendInfo>();
    /** 好友请求列表 */
    private List<LANRARIAFriendApp> _m_lAppList = new List<LANRARIAFriendApp>();
    /** 推荐好友列表 */
    private List<LANRARIARecommand> _m_lRecommandList = new List<LANRARIARecommand>();

    /// <summary>
    /// References to the last entry added or removed by the push handlers; clear sets them to null.
    /// </summary>
    LANRARIAFriendInfo tempFriend = null;
    LANRARIAFriendApp tempApp = null;
    LANRARIARecommand tempRecommand = null;
    /** 聊天发送 cd 结束时间 */
    private float _m_fDoneChatCDTime;
    public WCGFriendMgr() { }

    public void clear()
    {
        // Empties all three lists, drops the delegate and the stored references, and zeroes the
        // cooldown so canSendChat returns true again.
        queryIsApplyingDelegate = null;
        if (_m_lFirendList != null)
        {
            _m_lFirendList.Clear();
        }
        if (_m_lAppList != null)
        {
            _m_lAppList.Clear();
        }
        if (_m_lRecommandList != null)
        {
            _m_lRecommandList.Clear();
        }
        tempFriend = null;
        tempApp = null;
        tempRecommand = null;
        _m_fDoneChatCDTime = 0f;
    }

    /** 当前是否可以聊天发送 */
    public bool canSendChat()
    {
        // True once the realtime clock reaches the stored end time. For example, with a 3 s
        // cooldown set at 10.0, sending is allowed again from 13.0.
        if (Time.realtimeSinceStartup >= _m_fDoneChatCDTime)
        {
            return true;
        }
        return false;
    }

    /** 发送聊天信息，开启 cd  */
    public void setSendCD()
    {
        // Uses the configured friend_chat_send_cd_sec; calling this while a cooldown is running
        // restarts the wait from now.
        _m_fDoneChatCDTime = Time.realtimeSinceStartup + WCGSingleton<WCGRefCoreMgr>.instance.general.friend_chat_send_cd_sec;
    }

    /** 重置 send cd */
    public void resetSendChatCD()
    {
        _m_fDoneChatCDTime = 0f;
    }

    /** 好友列表 */
    public List<LANRARIAFriendInfo> friendList { get { return _m_lFirendList; } }
    /** 好友申请列表 */
    public List<LANRARIAFriendApp> appList { get { return _m_lAppList; } }
    /** 推荐好友列表 */
    public List<LANRARIARecommand> recommandList { get { return _m_lRecommandList; } }

    /** 根据 uid 获取一个好友信息 */
    public LANRARIAFriendInfo getFriend(long _uid)
    {
        // Linear search by uid; returns null when no friend matches.
        return _m_lFirendList.Find((LANRARIAFriendInfo friend) => { return friend.uId == _uid; });
    }

    /** 判断该玩家是否已经是好友 */
    public bool isMyFriend(string _uid)
    {
        long uid = 0;
        // Input that is not numeric returns false instead of throwing.
        if (long.TryParse(_uid, out uid))
        {
            return getFriend(uid) != null;
        }
        return false;      
    }

    /** 根据 uid 获取一个好友申请 */
    public LANRARIAFriendApp getFriendApp(long _uid)
    {
        return _m_lAppList.Find((LANRARIAFriendApp app) => { return app.uId == _uid; });
    }

    /** 断当前好友数量是否达到上限 */
    public bool isFriendCountReachMax()
    {
        // A list holding max_friend_count or more entries counts as full.
        return _m_lFirendList.Count >= WCGSingleton<WCGRefCoreMgr>.instance.general.max_friend_count;
    }

    /** 好友相关的红点提示数量 */
    public int getFriendRedTipCount()
    {
        // Adds one per pending request and one per friend with any unread chat, not one per unread
        // message. For example, 2 requests plus friends with 5 and 1 unread give 4.
        int count = 0;
        // 好友申请
        count += appList.Count;

        LANRARIAFriendInfo friend = null;
        // 是否有未读消息
        for (int i = 0; i < _m_lFirendList.Count; ++i)
        {
            friend = _m_lFirendList[i];
            if (friend == null || friend.unreadChatCnt == 0)
            {
                continue;
            }
            count++;
        }
        return count;
    }

    /** 向服务器请求更新好友列表 */
    public void reqFriendList()
    {
        // Each req method only sends; the result arrives later through the matching on handler.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_001_ReqFriendList());
    }

    /** 请求更新好友申请列表 */
    public void reqAppList()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_002_ReqFriendAppList());
    }

    /** 接受好友请求 */
    public void reqAcceptFriendApp(long _uId)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_003_ReqAcceptFriendApp(_uId));
    }

    /** 请求刷新推荐好友列表 */
    public void reqRecommandList()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_004_ReqReCommendList());
    }

    /** 请求申请成为好友 */
    public void reqReqApplyForAdd(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_005_ReqApplyForAdd(_uid));
    }

    /** 拒绝好友请求 */
    public void reqRefuseFriendApp(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_006_ReqRejectFriendApp(_uid));
    }

    /** 请求删除推荐的人 */
    public void reqDeleteRecommend(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_007_ReqDeleteRecommend(_uid));
    }


    /** 请求删除好友 */
    public void reqDeleteFriend(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_008_ReqDeleteFriend(_uid));
    }


    /** 搜索并且请求加好友 */
    public void reqSearchAndApplyForFriend(string _str)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_009_ReqSearchAndApplyForFriend(_str));
    }

    /** 请求加载好友聊天信息 */
    public void reqLoadFriendChatList(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_010_ReqLoadFriendChatList(_uid));
    }

    /** 请求发送好友聊天 */
    public void reqSendFriendChat(long _uid, string _content, EWCGChatMsgType _msgType)
    {
        // The message type is sent as its integer value.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_011_ReqSendFriendChat(_uid, _content, (int)_msgType));
    }

    /** 请求设置当前聊天好友 */
    public void reqSetCurrentChatFriend(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_012_ReqSetCurrentChatFriend(_uid));
    }

    /** 请求是否正在被邀请 */
    public void reqIsApplying(long _uid)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_013_ReqIsApplying(_uid));
    }

    /** 返回好友列表 */
    public void onGetFriendList(List<ZALSALIO_007_001_Inner_FriendListItem> _friendList)
    {
        // Replaces the whole list; existing LANRARIAFriendInfo objects, and their per-frame tasks, are
        // not discarded here.
        _m_lFirendList.Clear();
        for (int i = 0; i < _friendList.Count; ++i)
        {
            _m_lFirendList.Add(new LANRARIAFriendInfo(_friendList[i]));
        }
    }

    /** 返回好友申请列表 */
    public void onGetFriendAppList(List<ZALSALIO_007_002_Inner_FriendAppItem> _friendApps)
    {
        // Replaces the request list, then asks the social manager for info on the uids in the
        // current friend list.
        _m_lAppList.Clear();
        for (int i = 0; i < _friendApps.Count; ++i)
        {
            _m_lAppList.Add(new LANRARIAFriendApp(_friendApps[i]));
        }
        WCGSingleton<WCGSocialMgr>.instance.reqFBInfoByUidList(WCGSingleton<WCGFriendMgr>.instance.friendList.ConvertAll<long>(
        (LANRARIAFriendInfo friend) => { return friend.uId; })
        );
    }

    /** 返回推荐好友列表 */
    public void onGetRecommandList(List<ZALSALIO_007_004_Inner_RetReCommandItem> _recommendList)
    {
        _m_lRecommandList.Clear();
        for (int i = 0; i < _recommendList.Count; ++i)
        {
            _m_lRecommandList.Add(new LANRARIARecommand(_recommendList[i]));
        }
    }

    /** 添加了一个新的好友 */
    public void onAddNewFriend(ZALSALIO_007_030_OnAddNewFriend _msg)
    {
        // A uid already in the friend list is logged and ignored, so no message is sent.
        if (_m_lFirendList.Find((LANRARIAFriendInfo app) => { return app.uId == _msg.getInfo().getUid(); }) != null)
        {
            Debug.LogError("reduplicate app, uid:  " + _msg.getInfo().getUid());
            return;
        }

        tempFriend = new LANRARIAFriendInfo(_msg);
        _m_lFirendList.Add(tempFriend);
        WinMsg.SendMsg(WinMsgType.ON_ADD_FRIEND, tempFriend);

        // 关系网刷新
        WCGSingleton<WCGSocialMgr>.instance.reqFBInfoByUidList(new List<long>{tempFriend.uId });
    }

    /** 有一个好友被移除了 */
    public void onRemoveOneFriend(long _uId)
    {
        // RemoveAll drops every entry with this uid; the message goes out only if at least one
        // entry was removed.
        if (_m_lFirendList.RemoveAll( (LANRARIAFriendInfo friend) => { return friend.uId == _uId; }) > 0)
        {
            WinMsg.SendMsg(WinMsgType.ON_REMOVE_FRIEND, _uId);
        }
    }

    public void onAddNewApp(ZALSALIO_007_031_OnAddNewApp _msg)
    {
        // 记录
        if (_m_lAppList.Find((LANRARIAFriendApp app) => { return app.uId == _msg.getInfo().getUid(); }) != null)
        {
            Debug.LogError("reduplicate app, uid:  " + _msg.getInfo().getUid());
            return;
        }

        tempApp = new LANRARIAFriendApp(_msg);
        _m_lAppList.Add(tempApp);
        WinMsg.SendMsg(WinMsgType.ON_ADD_APP, tempApp);
    }

    /** 有一个申请被删除了 */
    public void onRemoveOneApp(long _uId)
    {
        // Only the first request with this uid is removed; an unknown uid does nothing.
        tempApp = getFriendApp(_uId);
        if (tempApp == null)
        {
            return;
        }
        if (_m_lAppList.Remove(tempApp))
        {
            WinMsg.SendMsg(WinMsgType.ON_REMOVE_APP, tempApp);
        }
    }

    /** 添加了一个推荐好友 */
    public void onAddNewRecommand(ZALSALIO_007_032_OnAddNewRecommend _msg)
    {
        // A duplicate recommendation uid is logged and ignored, as for friends and requests.
        if (_m_lRecommandList.Find((LANRARIARecommand app) => { return app.uId == _msg.getInfo().getUid(); }) != null)
        {
            Debug.LogError("reduplicate recommand, uid:  " + _msg.getInfo().getUid());
            return;
        }

        tempRecommand = new LANRARIARecommand(_msg);
        _m_lRecommandList.Add(tempRecommand);
        WinMsg.SendMsg(WinMsgType.ON_ADD_RECOMMAND, tempRecommand);
    }

    /** 一个好友的在线状态变化 */
    public void onFriendOnlineStateChange(long _fuId, bool _isOnline)
    {
        LANRARIAFriendInfo friend = getFriend(_fuId);
        if (friend != null)
        {
            // setOnline returns false when the value is unchanged, so a repeated state sends no
            // message.
            if (friend.setOnline(_isOnline))
            {
                WinMsg.SendMsg(WinMsgType.ON_FRIEND_ONLINE_CHANGE, friend);
            }
        }
    }

    /** 某个好友的状态发生了 变化 */
    public void onFriendPlayerStateChanged(long _fuId, int _newState)
    {
        LANRARIAFriendInfo friend = getFriend(_fuId);
        if (friend != null)
        {
            // The server's int is cast to EWCGUserState; a message is sent only on an actual
            // change.
            if (friend.setNewState((EWCGUserState)_newState))
            {
                WinMsg.SendMsg(WinMsgType.ON_USER_STATE_CHANGE, friend);
            }
        }
    }

    /** 某个好友的基础信息发生了变化 */
    public void onFriendInfoChanged(Common_FriendBaseInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        LANRARIAFriendInfo friend = getFriend(_info.getUid());
        if (friend != null)
        {
            // Overwrites every base field, which re-resolves icon and frame; any known friend is
            // then always notified.
            friend.setBaseInfo(_info.getUid(), _info.getLevel(), _info.getName(), _info.getIcon(), _info.getGrade(), _info.getStarHonor(), _info.getLegendScore(), _info.getIconBgk());
            WinMsg.SendMsg(WinMsgType.ON_FRIEND_INFO_CHANGE, friend);
        }
    }

    /** 删除了一个推荐好友 */
    public void onRemoveOneRecommand(long _uId)
    {
        LANRARIARecommand recommand = _m_lRecommandList.Find((LANRARIARecommand item) => { return item.uId == _uId; });
        if (recommand != null)
        {
            if (_m_lRecommandList.Remove(recommand))
            {
                WinMsg.SendMsg(WinMsgType.ON_REMOVE_RECOMMAND, recommand);
            }
        }
    }

    /** 返回好友聊天信息 */
    public void onReqLoadFriendChatList(ZALSALIO_007_010_RetLoadFriendChatList _msg)
    {
        // Ignored when the chat list is missing or the friend is unknown.
        if (_msg.getChatList() == null)
        {
            return;
        }
        LANRARIAFriendInfo friend = getFriend(_msg.getFuid());
        if (friend == null)
        {
            return;
        }
        friend.onReqFriendChat(_msg.getChatList());
    }

    public void onReqIsApplying(long _uid, bool _isApplying)
    {
        // The reply is dropped when no delegate is set.
        if(queryIsApplyingDelegate != null)
        {
            queryIsApplyingDelegate(_uid, _isApplying);
        }
    }

    /** 添加了一条聊天记录 */
    public void onFriendChatNotify(ZALSALIO_007_040_OnFriendChatNotify _msg)
    {
        Common_FriendChatInfo chatMsg = _msg.getChatInfo();
        if (chatMsg == null)
        {
            return;
        }
        LANRARIAFriendInfo friend = getFriend(chatMsg.getFuid());
        if (friend == null)
        {
            return;
        }
        // The friend object decides whether the chat is accepted; the UI is notified only when it
        // is.
        if (friend.onAddNewFriendChat(chatMsg))
        {
            WinMsg.SendMsg(WinMsgType.ON_FRIEND_CHAT_NOTIFY, friend);
        }
    }
}
