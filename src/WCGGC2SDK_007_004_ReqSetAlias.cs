/// <summary>
/// 设置推送别名的类.
/// </summary>
public class WCGGC2SDK_007_004_ReqSetAlias
{
    #region Data member.
    string _m_sAlias;
    #endregion

    #region Property.
    public string alias { get { return _m_sAlias; } }
    #endregion

    #region Construct function.
    public WCGGC2SDK_007_004_ReqSetAlias()
    {
        ;
    }
    #endregion



    /// <summary>
    /// The alias is stored unchecked, so null or empty passes through; an instance made only with
    /// the public constructor keeps alias null.
    /// </summary>
    public static WCGGC2SDK_007_004_ReqSetAlias makeData(string _alias)
    {
        WCGGC2SDK_007_004_ReqSetAlias _thisObj = new WCGGC2SDK_007_004_ReqSetAlias();
        _thisObj._m_sAlias = _alias;

        return _thisObj;
    }
}
