/// <summary>
/// The values are explicit; HERO is 5, the same number as HERO in EWCGAttackType.
/// </summary>
public enum EWCGDefenseType
{
    NONE = 0,
    NO_ARMOR = 1,
    SOFT = 2,
    HEAVY = 3,
    WALL = 4,
    HERO = 5
}
