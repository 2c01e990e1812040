/// <summary>
/// Fixed values of the battle formulas: rates are given in parts of TEN_THOUSAND (万分比).
/// </summary>
public static class WCGBattleManualDef
{
    public const long TEN_THOUSAND = 10000;
}
