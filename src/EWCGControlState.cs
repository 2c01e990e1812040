/// <summary>
/// NORMAL is 0 and means not controlled.
/// </summary>
public enum EWCGControlState
{
    NORMAL,
    STUN,
    FROZEN
}
