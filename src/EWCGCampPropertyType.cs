/// <summary>
/// NONE is 0.
/// </summary>
public enum EWCGCampPropertyType
{
    NONE,
    BE_DEFEAT_TOWER_NUM,
    BE_DEFEAT_BASE_NUM
}
