/// <summary>
/// Raw事件BO类.
/// </summary>
public class WCGGC2SDK_005_001_ReqOpenUrl
{
    #region Data member.
    string _m_sOpenUrl;
    #endregion

    #region Property.
    public string openUrl { get { return _m_sOpenUrl; } }
    #endregion

    #region Construct function.
    #endregion



    /// <summary>
    /// 制作RAW数据类对象.
    /// </summary>
    /// <returns>返回创建好的对象.</returns>
    public static WCGGC2SDK_005_001_ReqOpenUrl makeData(string _url)
    {
        WCGGC2SDK_005_001_ReqOpenUrl _thisObj = new WCGGC2SDK_005_001_ReqOpenUrl();
        // The URL is stored exactly as passed, without the null-to-empty replacement the share
        // request does; makeData always returns a new object.
        _thisObj._m_sOpenUrl = _url;

        return _thisObj;
    }
}
