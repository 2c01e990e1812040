/// <summary>
/// NONE is 0 and is no box.
/// </summary>
public enum EWCGBoxType
{
    NONE,
    BOX_GOLD,
    BOX_EXTREME,
    BOX_LEGEND
}
