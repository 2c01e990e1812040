/// <summary>
/// 请求IOS区域码的类.
/// </summary>
public class WCGGC2SDK_005_010_ReqIOSLocaleCountryCode
{
    /// <summary>
    /// The type has no fields, so this empty constructor fully builds the request.
    /// </summary>
    public WCGGC2SDK_005_010_ReqIOSLocaleCountryCode()
    {

    }
}
