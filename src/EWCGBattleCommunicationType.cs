/// <summary>
/// FACE is 0 and is the default.
/// </summary>
public enum EWCGBattleCommunicationType
{
    FACE,
    TEXT_MESSAGE,
    EWCGBCT_NONE
}
