/// <summary>
/// The battle's stage is loaded; the player waits for the battle to start.
/// </summary>
public class WCGPlayerBattleLoadDoneState : _AWCGBasePlayerState
{
    public WCGPlayerBattleLoadDoneState(long _startTime) : base(_startTime)
    {
    }

    public override EWCGUserClientState state
    {
        get { return EWCGUserClientState.BATTLE_LOAD_DONE; }
    }

    public override EWCGUserState serverState
    {
        get { return EWCGUserState.BATTLE; }
    }

    /// <summary>
    /// Only a loading stage can be done loading.
    /// </summary>
    public override bool canChgFrom(_AWCGBasePlayerState _curState)
    {
        return null != _curState && EWCGUserClientState.BATTLE_LOADING == _curState.state;
    }
}
