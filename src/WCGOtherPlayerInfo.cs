/*
 * Adds online presence, activity state and a team-invite cooldown to the base player record. Both
 * constructors start with the cooldown stopped and register a per-frame task. startTeamInviteCD
 * sets an end time in whole seconds of realtime since startup and turns on polling in _onUpdate.
 * When the time is reached, polling stops and the uid is broadcast. setOnline and setNewState
 * report whether the value changed.
 */
using UnityEngine;

using Common;

public class WCGOtherPlayerInfo : WCGPlayerBase
{
    // 是否在线
    protected bool _m_bIsOnline;
    // 当前状态
    protected EWCGUserState _m_eState;

    // 玩家邀请的CD时间
    protected int _m_iTeamInviteCDRemainSec;
    /// <summary>
    /// End time in whole seconds; 0 means the cooldown is already over.
    /// </summary>
    protected long _m_lDoneTeamInviteCDTime;
    protected bool _m_bIsStopTickTeamInviteCD;

    // 其他玩家信息和好友的信息在协议层面是一致的
    public WCGOtherPlayerInfo(long _uid, int _level, string _name, long _iconId, int _gradeId, int _starHoner, int _legeondScore,
                              long _iconBgkId, bool _isOnline, int _playerState) : base(_uid, _level, _name, _iconId, _gradeId, _starHoner, _legeondScore, _iconBgkId)
    {
        _m_bIsOnline = _isOnline;
        _m_eState = (EWCGUserState)_playerState;

        _m_iTeamInviteCDRemainSec = 0;
        // Ticking starts stopped, so no cd-done message is sent until startTeamInviteCD runs.
        _m_bIsStopTickTeamInviteCD = true;

        _initUpdateTask();
    }
    public WCGOtherPlayerInfo(Common.Common_FriendBaseInfo _friendBase, bool _isOnline, int _playerState)
        : base(_friendBase.getUid(), _friendBase.getLevel(), _friendBase.getName(), _friendBase.getIcon(), _friendBase.getGrade(), _friendBase.getStarHonor(), _friendBase.getLegendScore(), _friendBase.getIconBgk())
    {
        _m_bIsOnline = _isOnline;
        _m_eState = (EWCGUserState)_playerState;

        _m_iTeamInviteCDRemainSec = 0;
        _m_bIsStopTickTeamInviteCD = true;

        _initUpdateTask();
    }

    public void setOtherPlayerInfo(long _uid, int _level, string _name, long _iconId,
                                   int _gradeId, int _starHoner, int _legeondScore, long _iconBgkId,
                                   bool _isOnline, int _playerState)
    {
        setBaseInfo(_uid, _level, _name, _iconId, _gradeId, _starHoner, _legeondScore, _iconBgkId);
        _m_bIsOnline = _isOnline;
        _m_eState = (EWCGUserState)_playerState;
    }


    /** 是否在线 */
    public bool isOnline { get { return _m_bIsOnline; } }

    /** 当前状态 */
    public EWCGUserState userState { get { return _m_eState; } }

    public string getStateMsg()
    {
        string msg = string.Empty;
        if (_m_bIsOnline)
        {
            // The text key is "#*user_state_" followed by the lower-cased name of the enum member.
            msg = WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*user_state_{0}", _m_eState.ToString().ToLower()));
        }
        else
        {
            msg = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*user_out_line");
        }
        return msg;
    }

    /** 设置在线 */
    public bool setOnline(bool _isOnline)
    {
        if (_m_bIsOnline == _isOnline)
        {
            return false;
        }
        _m_bIsOnline = _isOnline;
        return true;
    }

    /** 设置当前状态 */
    public bool setNewState(EWCGUserState _newState)
    {
        if (_m_eState == _newState)
        {
            return false;
        }
        _m_eState = _newState;
        return true;
    }

    /** 重置邀请 CD */
    public void resetTeamInviteCD()
    {
        // Only the end time is reset; if ticking is on, the next update finds the cooldown done
        // and sends the message.
        _m_lDoneTeamInviteCDTime = 0;
    }
    /** 开启邀请 CD 计时 */
    public void startTeamInviteCD()
    {
        // The realtime float is truncated before the configured seconds are added. For example,
        // 12.7 s with a 10 s cooldown gives 22, so the cooldown can end up to a second early.
        _m_lDoneTeamInviteCDTime = (long)Time.realtimeSinceStartup + WCGSingleton<WCGRefCoreMgr>.instance.general.team_battle_invite_cd_sec;
        _m_bIsStopTickTeamInviteCD = false;
    }
    /** 检测邀请 CD */
    public bool checkTeamInviteCDDone()
    {
        return Time.realtimeSinceStartup >= _m_lDoneTeamInviteCDTime;
    }


    /** 帧率驱动 */
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    /** 销毁计时 */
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
        // Any existing task is discarded first, so a record never holds two frame tasks.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onUpdate);
    }

    /** 帧率驱动 */
    private void _onUpdate()
    {
        if (_m_bIsStopTickTeamInviteCD)
        {
            return;
        }
        if (checkTeamInviteCDDone())
        {
            // Ticking is stopped before the notice, so the message fires once per started
            // cooldown.
            _m_bIsStopTickTeamInviteCD = true;
            // 通知 cd done
            WinMsg.SendMsg(WinMsgType.ON_OTHERPLAYER_TEAM_INVITE_CD_DONE, _m_lUid);
            return;
        }
    }
}
