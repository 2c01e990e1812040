/// <summary>
/// NONE is 0 and is no actor event.
/// </summary>
public enum EWCGActorEventType
{
    NONE,
    NORMAL,
    IMPORTANT
}
