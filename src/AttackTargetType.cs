/// <summary>
/// Three target kinds numbered by position: GROUND 0, FLY 1, BUILDING 2.
/// </summary>
public enum AttackTargetType
{
    GROUND,
    FLY,
    BUILDING
}
