/// <summary>
/// NONE is 0; ADD, REMOVE and UPDATE follow as 1 to 3.
/// </summary>
public enum EWCGActorChgType
{
    NONE,
    ADD,
    REMOVE,
    UPDATE
}
