/// <summary>
/// The local player's team state (see _AWCGBasePlayerTeamState); it starts with no team.
/// </summary>
public class WCGPlayerTeamStateMachine
{
    private _AWCGBasePlayerTeamState _m_sCurState;

    public WCGPlayerTeamStateMachine()
    {
        _m_sCurState = new WCGPlayerIdleTeamState(0L);
    }

    public _AWCGBasePlayerTeamState curState
    {
        get { return _m_sCurState; }
    }

    public void resetState(_AWCGBasePlayerTeamState _state)
    {
        if (null == _state)
        {
            return;
        }
        _m_sCurState = _state;
    }
}
