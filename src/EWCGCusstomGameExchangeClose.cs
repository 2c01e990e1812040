/// <summary>
/// CANCEL is 0 and is the default close reason.
/// </summary>
public enum EWCGCusstomGameExchangeClose
{
    CANCEL,
    AGREE,
    REJECT,
    TIMEOUT
}
