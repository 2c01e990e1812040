/// <summary>
/// The values are explicit, from NONE at 0 to CHAOS at 3.
/// </summary>
public enum EWCGDmgType
{
    NONE = 0,
    PHYS = 1,
    MAGIC = 2,
    CHAOS = 3
}
