/*
 * Singleton holding the recent-games list. It fills the list from the server's list reply and
 * keeps it current with add, remove, online, state and info pushes. Changes that can affect order
 * re-sort with LANRARIARecentGameInfo.CompareTo, and each change broadcasts a WinMsg carrying the
 * list or the removed uid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO.p007_FriendOp;
using Common;

/// <summary>
/// 最近游戏
/// </summary>
public class LANRARIARecentGameMgr : WCGSingleton<LANRARIARecentGameMgr>
{
    private List<LANRARIARecentGameInfo> _m_lRecentGameList = new List<LANRARIARecentGameInfo>();

	public LANRARIARecentGameMgr()
	{
       
	}

	public void clear()
	{
		if(_m_lRecentGameList != null)
		{
			_m_lRecentGameList.Clear();
		}
	}

	public List<LANRARIARecentGameInfo> recentGameList{get{return _m_lRecentGameList;}}

	private void _sortRecentGameList()
	{
		if(_m_lRecentGameList == null)
		{
			return;
		}
		_m_lRecentGameList.Sort();
	}

    public LANRARIARecentGameInfo getRecentGame(long _uid)
    {
        if (_m_lRecentGameList == null)
        {
            return null;
        }
        return _m_lRecentGameList.Find((LANRARIARecentGameInfo friend) => { return friend.uId == _uid; });
    }

	public bool isRecentGame(string _uid)
	{
		long uid = 0;
		// A uid string that does not parse as a long counts as not recent.
		if (long.TryParse(_uid, out uid))
        {
            return getRecentGame(uid) != null;
        }
		return false;
	}

	public bool isFriendCountReachMax()
	{
		if(_m_lRecentGameList == null)
		{
			return true;
		}
		// The test is strictly greater-than, so a list holding exactly the configured count is not
		// at max; a null list counts as full.
		return (_m_lRecentGameList.Count > WCGSingleton<WCGRefCoreMgr>.instance.general.max_recent_game_count);
	}

    /// <summary>
    /// 请求最近游戏列表
    /// </summary>
    public void reqRecentGameList()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_014_ReqRecentGameList());
    }

    public void onGetRecentGameList(List<ZALSALIO_007_014_Inner_RecentGameListItem> _recentGameList)
    {
        if (_m_lRecentGameList == null)
        {
            _m_lRecentGameList = new List<LANRARIARecentGameInfo>();
        }
        _m_lRecentGameList.Clear();
        for (int i = 0; i < _recentGameList.Count; i++)
        {
            _m_lRecentGameList.Add(new LANRARIARecentGameInfo(_recentGameList[i]));
        }
        _sortRecentGameList();
        WinMsg.SendMsg(WinMsgType.ON_ADD_RECENT_GAME, new object[] { _m_lRecentGameList });
    }

    public void onAddNewRecentGame(ZALSALIO_007_045_OnAddNewRecentGame _msg)
    {
        // An entry whose uid is already listed is ignored, so repeated pushes do not create
        // duplicates.
        if (_msg != null && _msg.getInfo() != null && getRecentGame(_msg.getInfo().getUid()) != null)
        {
            return;
        }
        LANRARIARecentGameInfo recentGame = new LANRARIARecentGameInfo(_msg);
        _m_lRecentGameList.Add(recentGame);
        _sortRecentGameList();
        WinMsg.SendMsg(WinMsgType.ON_ADD_RECENT_GAME, new object[] { _m_lRecentGameList });
    }

    public void onRemoveOneRecentGame(long _uId)
    {
        // Every entry with that uid is removed, and the message goes out only when at least one
        // was found.
        if (_m_lRecentGameList.RemoveAll((LANRARIARecentGameInfo recentGame) => { return recentGame.uId == _uId; }) > 0)
        {
            WinMsg.SendMsg(WinMsgType.ON_REMOVE_RECENT_GAME, new object[] { _uId });
        }
    }

    public void onRecentGameOnlineStateChange(long _fuId, bool _isOnline)
    {
        LANRARIARecentGameInfo recentGame = getRecentGame(_fuId);
        // The re-sort and broadcast happen only when setOnline returns true.
        if (recentGame != null && recentGame.setOnline(_isOnline))
        {
            _sortRecentGameList();
            WinMsg.SendMsg(WinMsgType.ON_RECENT_GAME_ONLINE_CHANGE, new object[] { _m_lRecentGameList });
        }
    }

    public void onRecentGamePlayerStateChanged(long _fuId, int _newState)
    {
        LANRARIARecentGameInfo recentGame = getRecentGame(_fuId);
        // The raw int state is cast to EWCGUserState, and the re-sort and broadcast again depend
        // on the setter returning true.
        if (recentGame != null && recentGame.setNewState((EWCGUserState)_newState))
        {
            _sortRecentGameList();
            WinMsg.SendMsg(WinMsgType.ON_RECENT_GAME_STATE_CHANGE, new object[] { _m_lRecentGameList });
        }
    }

    public void onRecentGameInfoChanged(Common_FriendBaseInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        LANRARIARecentGameInfo recentGame = getRecentGame(_info.getUid());
        if (recentGame != null)
        {
            // The uid passed back is the one used for the lookup, so the sort keys are unchanged
            // and no re-sort is done here.
            recentGame.setBaseInfo(_info.getUid(),_info.getLevel(),_info.getName(),_info.getIcon(),_info.getGrade(),_info.getStarHonor(),_info.getLegendScore(),_info.getIconBgk());
            WinMsg.SendMsg(WinMsgType.ON_RECENT_GAME_INFO_CHANGE, new object[] { _m_lRecentGameList });
        }
    }
}
