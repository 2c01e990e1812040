/// <summary>
/// NONE is 0 and shows no tip.
/// </summary>
public enum EWCGActorTipType
{
    NONE,
    CLOCK,
    TIME_BAR
}
