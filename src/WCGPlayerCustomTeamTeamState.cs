/// <summary>
/// In a custom battle room's team.
/// </summary>
public class WCGPlayerCustomTeamTeamState : _AWCGBasePlayerTeamState
{
    public WCGPlayerCustomTeamTeamState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserTeamState state
    {
        get { return EWCGUserTeamState.CUSTOM_TEAMING; }
    }
}
