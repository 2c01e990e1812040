/// <summary>
/// DEFENCE is 0 and is the default operation state.
/// </summary>
public enum EWCGActorOpState
{
    DEFENCE,
    BATTLE
}
