/*
 * Describes one player in the recent-games list, adding add time and last logout time to the
 * other-player base info. The constructors for the server list item and the push message set only
 * the logout time. The constructors that take base info set only the add time, leaving the other
 * at 0. Sorting puts online players first, then the smaller uid.
 */
using System;
using UnityEngine;



public class LANRARIARecentGameInfo : WCGOtherPlayerInfo, System.IComparable<LANRARIARecentGameInfo>
{
    protected int _m_iAddTime = 0;				//加入时间
    protected int _m_iLastLogoutTime = 0;	//最后一次登出时间

    public LANRARIARecentGameInfo(ZALSALIO.p007_FriendOp.ZALSALIO_007_014_Inner_RecentGameListItem _recentGameItem) :
        base(_recentGameItem.getInfo(), _recentGameItem.getIsOnline(), _recentGameItem.getState())
    {
        _m_iLastLogoutTime = _recentGameItem.getLastLogoutTime();
    }

    public LANRARIARecentGameInfo(ZALSALIO.p007_FriendOp.ZALSALIO_007_045_OnAddNewRecentGame _recentGameItem) :
        base(_recentGameItem.getInfo(), _recentGameItem.getIsOnline(), _recentGameItem.getState())
    {
        _m_iLastLogoutTime = _recentGameItem.getLastLogoutTime();
    }

	public LANRARIARecentGameInfo(Common.Common_FriendBaseInfo _friendBase, bool _isOnline, int _playerState) :
        base(_friendBase, _isOnline, _playerState)
	{
		_m_iAddTime = _friendBase.getAddTime();
	}

	public LANRARIARecentGameInfo(Common.Common_FriendBaseInfo _friendBase):
        base(_friendBase, false, 0)
	{
		_m_iAddTime = _friendBase.getAddTime();
	}

    public int addTime { get { return _m_iAddTime; } }
    public int lastLogoutTime { get { return _m_iLastLogoutTime; } }


    public int CompareTo(LANRARIARecentGameInfo other)
    {
        int result = 0;
        //在线的放在前面
        result = other._m_bIsOnline.CompareTo(_m_bIsOnline);
        if (result == 0)
        {
            //uid小的在前
            result = _m_lUid.CompareTo(other.uId);
        }

        return result;
    }
}
