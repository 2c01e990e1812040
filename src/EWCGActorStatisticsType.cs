/// <summary>
/// NONE is 0 and is no statistics group.
/// </summary>
public enum EWCGActorStatisticsType
{
    NONE,
    DRAGON,
    TOWER,
    BASE,
    STRONG_HOLD,
    HERO,
    CREEPS
}
