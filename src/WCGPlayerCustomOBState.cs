/// <summary>
/// Watching a custom room's battle.
/// </summary>
public class WCGPlayerCustomOBState : _AWCGBasePlayerState
{
    public WCGPlayerCustomOBState(long _startTime) : base(_startTime)
    {
    }

    /// <summary>
    /// The client state is OB_STATE, the same value WCGPlayerBattleLoadingState gives realSate for
    /// a watcher.
    /// </summary>
    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.OB_STATE; }
    }

    /// <summary>
    /// Reported to the server as OB_STATE as well.
    /// </summary>
    public override EWCGUserState serverState
    {
        get { return EWCGUserState.OB_STATE; }
    }
}
