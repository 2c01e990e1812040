/// <summary>
/// The file name drops the leading E that the enum name has; NONE is 0.
/// </summary>
public enum EWCGABConditionType
{
    NONE,
    TEAM_C_S,
    SPE_TEAM_C_S,
    AB_S_COMP
}
