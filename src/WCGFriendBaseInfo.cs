/*
 * Extends the other-player record with the time the friend was added, read from the server's
 * friend base info. The one-argument constructor treats the friend as offline with state 0.
 */
using UnityEngine;

using Common;
using ZALSALIO;

public class WCGFriendBaseInfo : WCGOtherPlayerInfo
{
    protected int _m_iAddTime;
    public WCGFriendBaseInfo(Common.Common_FriendBaseInfo _friendBase, bool _isOnline, int _playerState)
        :base(_friendBase, _isOnline, _playerState) 
    {
        _m_iAddTime = _friendBase.getAddTime();
    }
    public WCGFriendBaseInfo(Common.Common_FriendBaseInfo _friendBase)
        : base(_friendBase, false, 0)
    {
        _m_iAddTime = _friendBase.getAddTime();
    }

    /** 加好友时间 */
    public int addTime { get { return _m_iAddTime; } }
}
