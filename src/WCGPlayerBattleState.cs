/// <summary>
/// In a battle. The client enters it when the battle starts (or its data comes again after a
/// reconnect), which needs the stage loaded: from BATTLE_LOAD_DONE, or from BATTLE itself; from
/// any other state (the stage still loading, or the player already gone on) the start is refused.
/// </summary>
public class WCGPlayerBattleState : _AWCGBasePlayerState
{
    public WCGPlayerBattleState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.BATTLE; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.BATTLE; }
    }

    public override bool canChgFrom(_AWCGBasePlayerState _curState)
    {
        return null != _curState
            && (EWCGUserClientState.BATTLE_LOAD_DONE == _curState.state || EWCGUserClientState.BATTLE == _curState.state);
    }
}
