/// <summary>
/// Searching for a match (the match window counts the time up from the state's start).
/// </summary>
public class WCGPlayerSearchingState : _AWCGBasePlayerState
{
    public WCGPlayerSearchingState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.SEARCHING; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.SEARCHING; }
    }
}
