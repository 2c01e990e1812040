/// <summary>
/// In a team that is being formed.
/// </summary>
public class WCGPlayerTeamingState : _AWCGBasePlayerState
{
    public WCGPlayerTeamingState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.TEAMING; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.TEAMING; }
    }
}
