/// <summary>
/// 请求AppInfo的类.
/// </summary>
public class WCGGC2SDK_005_009_ReqAppInfo
{
    /// <summary>
    /// Request with no data.
    /// </summary>
    public WCGGC2SDK_005_009_ReqAppInfo()
    {

    }
}
