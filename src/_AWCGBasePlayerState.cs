using UnityEngine;

/// <summary>
/// A state of the local player in the match and battle flow (idle, searching, confirming,
/// loading, battle, ...), held by WCGPlayerStateMachine. The server sets the state it knows
/// (WCGPlayerInfo.resetUserState); the client moves through the loading steps itself
/// (tryChgToState), and each state says which states it may be entered from.
/// </summary>
public abstract class _AWCGBasePlayerState
{
    // When the state began, in server time (ms, the clock of WCGFpsAndPingMgr.serverTimeTag);
    // 0 when the client began it.
    protected long _m_lStartTime;
    // When the client entered the state (Time.realtimeSinceStartup).
    protected float _m_fEnterTime;
    protected WCGPlayerStateMachine _m_smMachine;

    protected _AWCGBasePlayerState(long _startTime)
    {
        _m_lStartTime = _startTime;
        _m_fEnterTime = Time.realtimeSinceStartup;
        _m_smMachine = null;
    }

    public abstract EWCGUserClientState state { get; }

    /// <summary>
    /// The state as the server names it.
    /// </summary>
    public abstract EWCGUserState serverState { get; }

    /// <summary>
    /// Seconds spent in the state: from the server's start time when both it and the server clock
    /// are known, else since the client entered it.
    /// </summary>
    public float statProcessTime
    {
        get
        {
            long _serverTime = WCGFpsAndPingMgr.instance.serverTimeTag;
            if (_m_lStartTime > 0 && _serverTime > 0)
            {
                return Mathf.Max(0f, (_serverTime - _m_lStartTime) / 1000f);
            }
            return Mathf.Max(0f, Time.realtimeSinceStartup - _m_fEnterTime);
        }
    }

    /// <summary>
    /// Whether the client may change from _curState to this state (tryChgToState). Any state by
    /// default.
    /// </summary>
    public virtual bool canChgFrom(_AWCGBasePlayerState _curState)
    {
        return true;
    }

    public void enter(WCGPlayerStateMachine _machine)
    {
        _m_smMachine = _machine;
        _m_fEnterTime = Time.realtimeSinceStartup;
        _onEnter();
    }

    public void quit()
    {
        _onQuit();
    }

    protected virtual void _onEnter()
    {
    }

    protected virtual void _onQuit()
    {
    }
}
