/// <summary>
/// WIN is 0, so a battle result left unset reads as a win; EWCGCampBattleResults keeps NONE at 0
/// instead.
/// </summary>
public enum EWCGBattleResult
{
    WIN,
    LOSE,
    DRAW
}
