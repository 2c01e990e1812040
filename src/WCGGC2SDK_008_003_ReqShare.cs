/// <summary>
/// Raw事件BO类.
/// </summary>
public class WCGGC2SDK_008_003_ReqShare
{
    #region Data member.
    string _m_sTitle;
    string _m_sContent;
    string _m_sShareUrl;
    string _m_sLocalImageUrl;
    #endregion

    #region Property.
    public string title
    { get { return _m_sTitle; } }
    public string content
    { get { return _m_sContent; } }
    public string shareUrl
    { get { return _m_sShareUrl; } }
    public string localImageUrl
    { get { return _m_sLocalImageUrl; } }
    #endregion

    #region Construct function.
    #endregion



    /// <summary>
    /// 制作分享数据类对象.
    /// </summary>
    /// <returns>返回创建好的对象.</returns>
    public static WCGGC2SDK_008_003_ReqShare makeData(string _title, string _content, string _shareUrl, string _localImageUrl)
    {
        // makeData always returns a new object, never null.
        WCGGC2SDK_008_003_ReqShare _thisObj = new WCGGC2SDK_008_003_ReqShare();
        // The title, content and share URL turn null into an empty string, so these three
        // properties are never null.
        _thisObj._m_sTitle = (_title == null) ? string.Empty : _title;
        _thisObj._m_sContent = (_content == null) ? string.Empty : _content;
        _thisObj._m_sShareUrl = (_shareUrl == null) ? string.Empty : _shareUrl;
        // The local image path gets no such substitution: a null argument stays null, so readers
        // of localImageUrl must allow for it.
        _thisObj._m_sLocalImageUrl = _localImageUrl;

        return _thisObj;
    }
}
