using System;
using System.Collections.Generic;

using ZALSALIO.p002_MatchOp;

/// <summary>
/// The battle's room is known and its stage is loading. The room decides how the player takes part
/// (realSate): a player of the room plays (BATTLE), anyone else, and one who was watching before,
/// watches (OB_STATE). A second room cannot start loading while one loads.
/// </summary>
public class WCGPlayerBattleLoadingState : _AWCGBasePlayerState
{
    // The state the player was in when the room came.
    private EWCGUserClientState _m_ePreState;
    private EWCGUserClientState _m_eRealState;

    public WCGPlayerBattleLoadingState(EWCGUserClientState _preState, long _startTime) : base(_startTime)
    {
        _m_ePreState = _preState;
        _m_eRealState = EWCGUserClientState.OB_STATE == _preState ? EWCGUserClientState.OB_STATE : EWCGUserClientState.BATTLE;
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.BATTLE_LOADING; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserClientState.OB_STATE == _m_eRealState ? EWCGUserState.OB_STATE : EWCGUserState.BATTLE; }
    }

    /// <summary>
    /// How the player takes part in the loading battle: BATTLE or OB_STATE.
    /// </summary>
    public EWCGUserClientState realSate
    {
        get { return _m_eRealState; }
    }

    public override bool canChgFrom(_AWCGBasePlayerState _curState)
    {
        return null == _curState
            || (EWCGUserClientState.BATTLE_LOADING != _curState.state && EWCGUserClientState.BATTLE_LOAD_DONE != _curState.state);
    }

    /// <summary>
    /// Takes the room: sets realSate from its players, then calls _loadDelegate, which loads the
    /// stage.
    /// </summary>
    public void initState(ZALSALIO_002_010_RetNormalRoomInfo _roomInfo, Action _loadDelegate)
    {
        if (EWCGUserClientState.OB_STATE != _m_ePreState && null != _roomInfo)
        {
            _m_eRealState = _isRoomPlayer(_roomInfo) ? EWCGUserClientState.BATTLE : EWCGUserClientState.OB_STATE;
        }
        if (null != _loadDelegate)
        {
            _loadDelegate();
        }
    }

    /// <summary>
    /// The stage is loaded: the player waits for the battle to start (WCGPlayerBattleLoadDoneState).
    /// Nothing changes once the player has left this state.
    /// </summary>
    public void setLoadingDone()
    {
        if (null == _m_smMachine || _m_smMachine.curState != this)
        {
            return;
        }
        _m_smMachine.tryChgToState(new WCGPlayerBattleLoadDoneState(_m_lStartTime));
    }

    private static bool _isRoomPlayer(ZALSALIO_002_010_RetNormalRoomInfo _roomInfo)
    {
        WCGPlayerInfo _self = WCGSingleton<WCGPlayerMgr>.instance.playerInfo;
        List<ZALSALIO_002_010_NormalRoomUserInfo> _users = _roomInfo.getUserInfo();
        if (null == _self || null == _users)
        {
            return false;
        }
        for (int i = 0; i < _users.Count; i++)
        {
            if (null != _users[i] && _users[i].getUid() == _self.UID)
            {
                return true;
            }
        }
        return false;
    }
}
