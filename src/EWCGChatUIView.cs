/// <summary>
/// NONE is 0 and is no chat view.
/// </summary>
public enum EWCGChatUIView
{
    NONE,
    QUALIFYING_CHAT,
    TEAM_CHAT,
    CUSTOM_BATTLE_CHAT
}
