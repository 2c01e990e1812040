/// <summary>
/// In a team formed to search a match together.
/// </summary>
public class WCGPlayerMatchingTeamTeamState : _AWCGBasePlayerTeamState
{
    public WCGPlayerMatchingTeamTeamState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserTeamState state
    {
        get { return EWCGUserTeamState.MATCHING_TEAM; }
    }
}
