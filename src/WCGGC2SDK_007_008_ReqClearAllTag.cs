/// <summary>
/// 清除所有推送标签类.
/// </summary>
public class WCGGC2SDK_007_008_ReqClearAllTag
{
    #region Data member.
    string _m_sTag;
    #endregion

    #region Property.
    public string tag { get { return _m_sTag; } }
    #endregion

    #region Construct function.
    public WCGGC2SDK_007_008_ReqClearAllTag()
    {
        ;
    }
    #endregion



    /// <summary>
    /// makeData stores the given tag unchanged, null or empty included; an instance made only with
    /// the public constructor keeps tag null.
    /// </summary>
    public static WCGGC2SDK_007_008_ReqClearAllTag makeData(string _tag)
    {
        WCGGC2SDK_007_008_ReqClearAllTag _thisObj = new WCGGC2SDK_007_008_ReqClearAllTag();
        _thisObj._m_sTag = _tag;

        return _thisObj;
    }
}
