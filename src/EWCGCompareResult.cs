/// <summary>
/// BIG_E and SMA_E are the greater-or-equal and smaller-or-equal results, declared after the plain
/// ones.
/// </summary>
public enum EWCGCompareResult
{
    NONE,
    BIG,
    EQUAL,
    SMA,
    BIG_E,
    SMA_E
}
