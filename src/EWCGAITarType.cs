/// <summary>
/// Each targeting mode comes in three forms, plain, _S_COND and _D_COND, in that order, so the
/// values step through triples from 1 to 12.
/// </summary>
public enum EWCGAITarType
{
    NONE,
    NEAR_TAR,
    NEAR_TAR_S_COND,
    NEAR_TAR_D_COND,
    SPECIAL,
    NEAR_ALL,
    NEAR_ALL_S_COND,
    NEAR_ALL_D_COND,
    SORT_TAR,
    SORT_TAR_S_COND,
    SORT_TAR_D_COND,
    SORT_ALL,
    SORT_ALL_S_COND,
    SORT_ALL_D_COND
}
