/// <summary>
/// NONE is 0 and is no activity type.
/// </summary>
public enum EWCGActivityType
{
    NONE,
    NORMAL,
    GIFT,
    CUSTOM
}
