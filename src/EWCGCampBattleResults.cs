/// <summary>
/// NONE is 0 and is no result yet.
/// </summary>
public enum EWCGCampBattleResults
{
    NONE,
    WIN,
    LOSE,
    DRAW
}
