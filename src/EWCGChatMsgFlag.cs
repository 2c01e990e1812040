/// <summary>
/// NONE is 0 and is an unflagged message.
/// </summary>
public enum EWCGChatMsgFlag
{
    NONE,
    SMALL_HORN,
    BIG_HORN,
    SYS
}
