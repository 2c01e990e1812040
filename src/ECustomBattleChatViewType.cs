/// <summary>
/// The prefixed member names are used as they stand; EasyBar is 0 and is the default.
/// </summary>
public enum ECustomBattleChatViewType
{
    CustomBattleChatViewType_EasyBar,
    CustomBattleChatViewType_ChatGrid
}
