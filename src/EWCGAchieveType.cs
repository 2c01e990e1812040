/// <summary>
/// The values are written out explicitly, so moving a member does not change its number.
/// </summary>
public enum EWCGAchieveType
{
    NONE = 0,
    COMMON = 1,
    NE = 2,
    ORC = 3,
    UD = 4
}
