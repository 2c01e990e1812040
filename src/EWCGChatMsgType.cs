/// <summary>
/// TEXT is 0 and is the default.
/// </summary>
public enum EWCGChatMsgType
{
    TEXT,
    VOICE
}
