/// <summary>
/// NONE is 0; OTHER is declared last, so new report reasons added after it change no existing
/// values.
/// </summary>
public enum EReportType
{
    NONE,
    HOOK,
    NEGATIVE,
    SNAP,
    CHEAT,
    ESCAPE,
    NOOB,
    OTHER
}
