/// <summary>
/// The team members' readiness to search is being checked (the check window counts down from the state's start).
/// </summary>
public class WCGPlayerSearchCheckReadyState : _AWCGBasePlayerState
{
    public WCGPlayerSearchCheckReadyState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.CHECK_READY; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.CHECK_READY; }
    }
}
