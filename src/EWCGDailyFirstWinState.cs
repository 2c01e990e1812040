/// <summary>
/// NONE is 0; REWARDED comes after FINISHED.
/// </summary>
public enum EWCGDailyFirstWinState
{
    NONE,
    NO_FINISHED,
    FINISHED,
    REWARDED
}
