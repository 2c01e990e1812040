/// <summary>
/// NORMAL is 0 and is the default.
/// </summary>
public enum EWCGEditQuickMessageState
{
    NORMAL,
    EDIT
}
