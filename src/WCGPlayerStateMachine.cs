/// <summary>
/// The local player's state (see _AWCGBasePlayerState); it starts idle.
/// </summary>
public class WCGPlayerStateMachine
{
    private _AWCGBasePlayerState _m_sCurState;

    public WCGPlayerStateMachine()
    {
        _m_sCurState = new WCGPlayerIdleState(0L);
        _m_sCurState.enter(this);
    }

    public _AWCGBasePlayerState curState
    {
        get { return _m_sCurState; }
    }

    /// <summary>
    /// Sets the state the server gave, whatever the current one.
    /// </summary>
    public void resetState(_AWCGBasePlayerState _state)
    {
        if (null == _state)
        {
            return;
        }
        _chgState(_state);
    }

    /// <summary>
    /// Changes to _state when it may follow the current state; false leaves the state as it was.
    /// </summary>
    public bool tryChgToState(_AWCGBasePlayerState _state)
    {
        if (null == _state || !_state.canChgFrom(_m_sCurState))
        {
            return false;
        }
        _chgState(_state);
        return true;
    }

    private void _chgState(_AWCGBasePlayerState _state)
    {
        _AWCGBasePlayerState _oldState = _m_sCurState;
        _m_sCurState = _state;
        if (null != _oldState)
        {
            _oldState.quit();
        }
        _state.enter(this);
    }
}
