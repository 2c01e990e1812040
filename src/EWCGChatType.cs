/// <summary>
/// Sys keeps its mixed-case name; NONE is 0.
/// </summary>
public enum EWCGChatType
{
    NONE,
    Sys,
    ROOM,
    TEAM
}
