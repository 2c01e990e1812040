/// <summary>
/// Which property rows a card's property grid lists, matched against the property table's
/// show_state: BOTH lists the rows shown in every mode.
/// </summary>
public enum EWCGCardCompareState
{
    BOTH = 1,
}
