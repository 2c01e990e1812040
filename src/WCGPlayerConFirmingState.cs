/// <summary>
/// A match was found; the players confirm it.
/// </summary>
public class WCGPlayerConFirmingState : _AWCGBasePlayerState
{
    public WCGPlayerConFirmingState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.CONFIRMING; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.CONFIRMING; }
    }
}
