/// <summary>
/// Categories of battle data analysis, numbered 0 to 4 in declaration order.
/// </summary>
public enum DataAnalysisType
{
    RESOURCE,
    HERO,
    ARM,
    OPERATION,
    BATTLE_DATA
}
