/// <summary>
/// 清除所有本地推送的类.
/// </summary>
public class WCGGC2SDK_005_008_ReqClearAllLocalPush
{
    /// <summary>
    /// Request with no data.
    /// </summary>
    public WCGGC2SDK_005_008_ReqClearAllLocalPush()
    {
    }
}
