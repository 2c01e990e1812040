/// <summary>
/// NONE is 0; each LIMIT_ form follows its plain shape.
/// </summary>
public enum EWCGEffectRangeType
{
    NONE,
    SINGLE,
    CIRCLE,
    RECT,
    LIMIT_RECT,
    SECTOR,
    LIMIT_SECTOR,
    ALL,
    TEAM,
    ATK_CIRCLE
}
