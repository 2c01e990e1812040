/// <summary>
/// ADD_FRIEND is 0.
/// </summary>
public enum EWCGBattleSettlementInteractive
{
    ADD_FRIEND,
    REPORT,
    NULL
}
