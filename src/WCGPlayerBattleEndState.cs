/// <summary>
/// The battle is over; the result is being shown.
/// </summary>
public class WCGPlayerBattleEndState : _AWCGBasePlayerState
{
    public WCGPlayerBattleEndState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.BATTLE_END; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.BATTLE; }
    }
}
