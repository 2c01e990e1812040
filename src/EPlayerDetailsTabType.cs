/// <summary>
/// NONE is 0 and selects no tab.
/// </summary>
public enum EPlayerDetailsTabType
{
    NONE,
    SEASON_RECORD,
    LINEUP,
    RACE_WIN_RATE,
    GIFT_KEY
}
