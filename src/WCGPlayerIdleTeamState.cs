/// <summary>
/// In no team.
/// </summary>
public class WCGPlayerIdleTeamState : _AWCGBasePlayerTeamState
{
    public WCGPlayerIdleTeamState(long _startTime) : base(_startTime)
    {
    }

    /// <summary>
    /// IDLE is the state WCGPlayerTeamStateMachine starts in, built with start time 0.
    /// </summary>
    public override EWCGUserTeamState state
    {
        get { return EWCGUserTeamState.IDLE; }
    }
}
