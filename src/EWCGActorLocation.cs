/// <summary>
/// NONE is 0 and is no location.
/// </summary>
public enum EWCGActorLocation
{
    NONE,
    DEVELOP,
    HERO
}
