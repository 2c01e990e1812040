/// <summary>
/// 初始化推送SDK的类.
/// </summary>
public class WCGGC2SDK_007_001_ReqInitPushSDK
{
    /// <summary>
    /// Request with no data.
    /// </summary>
    public WCGGC2SDK_007_001_ReqInitPushSDK()
    {
        ;
    }
}
