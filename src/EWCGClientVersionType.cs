/// <summary>
/// NONE is 0.
/// </summary>
public enum EWCGClientVersionType
{
    NONE,
    IOS_EN_VERSION,
    IOS_CN_VERSION
}
