/// <summary>
/// FAIL is 0, so a result left unset counts as a failure; DEAL_SUC and DONE_SUC are two different
/// success outcomes.
/// </summary>
public enum EWCGABActionRes
{
    FAIL,
    DEAL_SUC,
    DONE_SUC,
    INVALID
}
