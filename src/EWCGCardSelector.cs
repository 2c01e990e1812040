/// <summary>
/// SELECT_IN_OWNED is 0 and is the default selector.
/// </summary>
public enum EWCGCardSelector
{
    SELECT_IN_OWNED,
    SELECT_IN_ALL,
    RANDOM_ALL,
    RANDOM_STEP
}
