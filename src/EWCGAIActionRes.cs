/// <summary>
/// Same layout as EWCGABActionRes, but there is no INVALID member.
/// </summary>
public enum EWCGAIActionRes
{
    FAIL,
    DEAL_SUC,
    DONE_SUC
}
