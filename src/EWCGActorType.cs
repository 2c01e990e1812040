/// <summary>
/// NONE is 0; NORMAL, HERO and BUILDING are 1 to 3.
/// </summary>
public enum EWCGActorType
{
    NONE,
    NORMAL,
    HERO,
    BUILDING
}
