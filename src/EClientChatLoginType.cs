/// <summary>
/// NONE is 0, so an unset login type reads as no chat login.
/// </summary>
public enum EClientChatLoginType
{
    NONE,
    NORMAL
}
