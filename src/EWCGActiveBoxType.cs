/// <summary>
/// DAILY is 0 and is the default box type.
/// </summary>
public enum EWCGActiveBoxType
{
    DAILY,
    WEEK
}
