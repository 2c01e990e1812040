/// <summary>
/// NOT_IMPLEMENTED is 0 and is the default task state.
/// </summary>
public enum EWCGBattleTaskState
{
    NOT_IMPLEMENTED,
    ON_THE_WAY,
    COMPELETE
}
