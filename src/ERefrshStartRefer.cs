/// <summary>
/// NOW_WEEk keeps its mixed-case name; any rename has to be matched everywhere the name is used.
/// </summary>
public enum ERefrshStartRefer
{
    NOW_WEEk,
    NOW_DAY,
    NOW_HOUR,
    NOW_SEC
}
