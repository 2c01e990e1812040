/// <summary>
/// NONE is 0 and is no bullet path.
/// </summary>
public enum EWCGBulletType
{
    NONE,
    LINE,
    PARABOLA,
    DIRECTION,
    BACKFORTH
}
