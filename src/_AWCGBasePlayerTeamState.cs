/// <summary>
/// The local player's team state (no team, in a match team, in a custom room team), as the server
/// sets it (WCGPlayerInfo.resetUserTeamState).
/// </summary>
public abstract class _AWCGBasePlayerTeamState
{
    // When the state began, in server time (ms); 0 when unknown.
    protected long _m_lStartTime;

    protected _AWCGBasePlayerTeamState(long _startTime)
    {
        _m_lStartTime = _startTime;
    }

    public abstract EWCGUserTeamState state { get; }
}
