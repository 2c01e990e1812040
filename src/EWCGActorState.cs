/// <summary>
/// DYING comes before DEATH, so the last two states run in that order.
/// </summary>
public enum EWCGActorState
{
    NONE,
    ATTACK,
    MOVE,
    RUN,
    IDLE,
    CONTROL,
    DYING,
    DEATH
}
