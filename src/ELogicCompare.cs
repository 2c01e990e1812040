/// <summary>
/// NULL is 0 and means no comparison; the other five are the usual relational operators.
/// </summary>
public enum ELogicCompare
{
    NULL,
    EQUAL,
    GREATER,
    GREATER_EQUAL,
    LESS,
    LESS_EQUAL
}
