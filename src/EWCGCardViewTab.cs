/// <summary>
/// OWNED is 0 and is the default tab.
/// </summary>
public enum EWCGCardViewTab
{
    OWNED,
    ALL
}
