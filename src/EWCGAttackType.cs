/// <summary>
/// The values are explicit, from NONE at 0 to HERO at 5.
/// </summary>
public enum EWCGAttackType
{
    NONE = 0,
    NORMAL = 1,
    STRIKE = 2,
    MAGIC = 3,
    SIEGE = 4,
    HERO = 5
}
