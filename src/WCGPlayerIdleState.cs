/// <summary>
/// In no match, battle or PVE level.
/// </summary>
public class WCGPlayerIdleState : _AWCGBasePlayerState
{
    public WCGPlayerIdleState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.IDLE; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.IDLE; }
    }
}
