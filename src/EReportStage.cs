/// <summary>
/// Where a report was filed: BATTLE is 0 and CHAT is 1.
/// </summary>
public enum EReportStage
{
    BATTLE,
    CHAT
}
