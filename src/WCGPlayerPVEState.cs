/// <summary>
/// In a PVE level.
/// </summary>
public class WCGPlayerPVEState : _AWCGBasePlayerState
{
    public WCGPlayerPVEState(long _startTime) : base(_startTime)
    {
    }

    /// <summary>
    /// The client and server sides both report PVE, with no mapping between them as in the loading
    /// state.
    /// </summary>
    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.PVE; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.PVE; }
    }
}
