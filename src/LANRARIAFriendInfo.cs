/*
 * Represents one friend in the friend list and adds a last logout time, an unread chat count and a
 * chat history to the shared friend base info. onReqFriendChat replaces the history as a whole,
 * marks it as requested, sorts it and broadcasts ON_REQ_FRIEND_CHAT. onAddNewFriendChat appends
 * later messages without sorting, caps the length and raises the unread count until clearChatCnt
 * resets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

public class LANRARIAFriendInfo : WCGFriendBaseInfo,System.IComparable<LANRARIAFriendInfo>
{
	protected int _m_iLastLogoutTime = 0;	//最后一次登出时间

	//私信
	private bool _m_bIsAlreadyReqChat;	//是否请求过聊天记录
	private int _m_iUnreadChatCnt;		//未读聊天记录数
	protected List<WCGFriendChatInfo> _m_lChatInfoList = null;

	public LANRARIAFriendInfo(ZALSALIO.p007_FriendOp.ZALSALIO_007_001_Inner_FriendListItem _friendItem):
        base(_friendItem.getInfo(), _friendItem.getIsOnline(), _friendItem.getState())
	{
		_m_iLastLogoutTime = _friendItem.getLastLogoutTime();
		_m_lChatInfoList = new List<WCGFriendChatInfo>();
		_m_bIsAlreadyReqChat = false;
		_m_iUnreadChatCnt = _friendItem.getUnreadchatNum();
	}

	public LANRARIAFriendInfo(ZALSALIO.p007_FriendOp.ZALSALIO_007_030_OnAddNewFriend _newFirend):
        base(_newFirend.getInfo(), _newFirend.getIsOnline(), _newFirend.getState())
	{
		_m_iLastLogoutTime = _newFirend.getLastLogoutTime();
		_m_lChatInfoList = new List<WCGFriendChatInfo>();
		_m_bIsAlreadyReqChat = false;
		// A friend added by push starts with no unread chats, while list items take the server's
		// unread count.
		_m_iUnreadChatCnt = 0;
	}

	public int lastLogoutTime{get{return _m_iLastLogoutTime;}}
	public int chatInfoCount{get{return (_m_lChatInfoList != null) ? _m_lChatInfoList.Count : 0;}}
	public bool isAlreadyReqChat{get{return _m_bIsAlreadyReqChat;}}
	public int unreadChatCnt{get{return _m_iUnreadChatCnt;}}

	public void onReqFriendChat(List<Common_FriendChatInfo> _chatList)
	{
		_m_lChatInfoList.Clear();
		_m_bIsAlreadyReqChat = true;
		if(_chatList == null)
		{
			return;
		}

		//记录
		Common_FriendChatInfo tmpChatInfo = null;
		WCGFriendChatInfo chatInfo = null;
		for(int i = 0; i < _chatList.Count; i++)
		{
			tmpChatInfo = _chatList[i];
			if(tmpChatInfo == null)
			{
				continue;
			}
			chatInfo = new WCGFriendChatInfo(tmpChatInfo);
			// Entries whose sender type comes out as NONE are dropped and not kept in the history.
			if(chatInfo.senderType == EWCGFriendChatSender.NONE)
			{
				continue;
			}
			_m_lChatInfoList.Add(chatInfo);
		}

		//排序
		_m_lChatInfoList.Sort();
		WinMsg.SendMsg(WinMsgType.ON_REQ_FRIEND_CHAT,this);
	}

	// 添加新的聊天记录，超过配置的最大条数则把最早的记录移除
	public bool onAddNewFriendChat(Common_FriendChatInfo _newChat)
	{
		if(_newChat == null)
		{
			return false;
		}
		_m_lChatInfoList.Add(new WCGFriendChatInfo(_newChat));
		// At most one entry is removed per call; with a cap of 50, the 51st message drops whatever
		// sits at index 0.
		if(_m_lChatInfoList.Count > WCGSingleton<WCGRefCoreMgr>.instance.general.max_friend_chat_num)
		{
			_m_lChatInfoList.RemoveAt(0);
		}
		_m_iUnreadChatCnt++;
		return true;
	}

	//有未读聊天的放在前面，其次在线的放在前面，最后按uid排序
	public int CompareTo(LANRARIAFriendInfo other)
	{
		int result = 0;
		// bool.CompareTo ranks false below true, and comparing other against this reverses it;
		// this with 2 unread against other with 0 gives false.CompareTo(true) = -1, so this comes
		// first.
		result = (other.unreadChatCnt > 0).CompareTo(_m_iUnreadChatCnt > 0);
		if(result == 0)
		{
			//在线的放在前面
			result = other._m_bIsOnline.CompareTo(_m_bIsOnline);
			if(result == 0)
			{
				//uid小的在前面
				result = _m_lUid.CompareTo(other.uId);
			}
		}

		return result;
	}

	//判断是否是平台好友
	public bool isPlatformFriend(EWCGAppLoginPlatformType _platformType)
	{
		if(_platformType == EWCGAppLoginPlatformType.FACEBOOK)
		{
			return WCGSingleton<WCGSocialMgr>.instance.getFBInfo(_m_lUid) != null;
		}
		return false;
	}

	public WCGFriendChatInfo getFriendChatInfoByIndex(int _idx)
	{
		// An index outside the list returns null rather than throwing.
		if(_idx < 0 || _idx >= _m_lChatInfoList.Count)
			return null;
		else
			return _m_lChatInfoList[_idx];
	}

	//处理玩家主动读取所有聊天记录
	public void clearChatCnt()
	{
		_m_iUnreadChatCnt = 0;
	}

}
