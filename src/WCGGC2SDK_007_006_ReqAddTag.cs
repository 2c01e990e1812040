/// <summary>
/// 添加推送标签类.
/// </summary>
public class WCGGC2SDK_007_006_ReqAddTag
{
    #region Data member.
    string _m_sTag;
    #endregion

    #region Property.
    public string tag { get { return _m_sTag; } }
    #endregion

    #region Construct function.
    public WCGGC2SDK_007_006_ReqAddTag()
    {
        ;
    }
    #endregion



    /// <summary>
    /// makeData copies the tag unchanged, null or empty included; an instance made only with the
    /// public constructor keeps tag null.
    /// </summary>
    public static WCGGC2SDK_007_006_ReqAddTag makeData(string _tag)
    {
        WCGGC2SDK_007_006_ReqAddTag _thisObj = new WCGGC2SDK_007_006_ReqAddTag();
        _thisObj._m_sTag = _tag;

        return _thisObj;
    }
}
