/// <summary>
/// NONE is 0 and is no material.
/// </summary>
public enum EWCGDefenseMaterialType
{
    NONE,
    WOOD,
    METAL,
    BODY,
    STONE
}
