/// <summary>
/// NONE is 0; the other values match the team size, 1 to 3.
/// </summary>
public enum EWCGCustomMatchType
{
    NONE,
    ONE_TO_ONE,
    TWO_TO_TWO,
    THREE_TO_THREE
}
