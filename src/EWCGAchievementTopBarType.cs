/// <summary>
/// NONE is 0 and selects neither top bar.
/// </summary>
public enum EWCGAchievementTopBarType
{
    NONE,
    EXPERIENCE,
    ACHIEVEMENT
}
