/// <summary>
/// NONE is 0 and means not matching.
/// </summary>
public enum EWCGDummyMatchState
{
    NONE,
    MATCHING,
    BE_COMFIRMED
}
