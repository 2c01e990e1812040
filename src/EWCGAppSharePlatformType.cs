/// <summary>
/// NONE is 0 and is no share platform.
/// </summary>
public enum EWCGAppSharePlatformType
{
    NONE,
    FACEBOOK,
    VK,
    INSTAGRAM,
    WECHAT_FRIEND,
    WECHAT_MOMENTS,
    QQ_FRIEND,
    SINAWEIBO
}
