/// <summary>
/// NONE (0) is the only value of this type.
/// </summary>
public enum EWCGChatContentAssetType
{
    NONE
}
