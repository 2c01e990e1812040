/// <summary>
/// 设置推送标签类.
/// </summary>
public class WCGGC2SDK_007_005_ReqSetTag
{
    #region Data member.
    string _m_sTag;
    #endregion

    #region Property.
    public string tag { get { return _m_sTag; } }
    #endregion

    #region Construct function.
    public WCGGC2SDK_007_005_ReqSetTag()
    {
        ;
    }
    #endregion



    /// <summary>
    /// The tag is stored as given, null or empty included; using the public constructor alone
    /// leaves tag null.
    /// </summary>
    public static WCGGC2SDK_007_005_ReqSetTag makeData(string _tag)
    {
        WCGGC2SDK_007_005_ReqSetTag _thisObj = new WCGGC2SDK_007_005_ReqSetTag();
        _thisObj._m_sTag = _tag;

        return _thisObj;
    }
}
