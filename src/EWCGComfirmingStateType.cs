/// <summary>
/// NONE is 0 and is not confirming anything.
/// </summary>
public enum EWCGComfirmingStateType
{
    NONE,
    NORMAL_MATCH,
    CUSTOM_TEAMING,
    EQUATABLE_MATCH,
    CASUAL_MATCH
}
