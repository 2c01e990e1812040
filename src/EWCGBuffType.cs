/// <summary>
/// The values are explicit: BUFF is 1 and DEBUFF is 2.
/// </summary>
public enum EWCGBuffType
{
    NONE = 0,
    BUFF = 1,
    DEBUFF = 2
}
