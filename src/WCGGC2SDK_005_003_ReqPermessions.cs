/// <summary>
/// 获取权限的数据类.
/// </summary>
public class WCGGC2SDK_005_003_ReqPermessions
{
    #region Data member.
    /// <summary>
    /// Both fields are private and set only by makeData.
    /// </summary>
    int _m_iCallbackId;
    string _m_sPermession;
    #endregion

    #region Property.
    /// <summary>
    /// 回调事件ID.
    /// </summary>
    public int callbackId { get { return _m_iCallbackId; } }
    /// <summary>
    /// 权限名称.
    /// </summary>
    public string permession { get { return _m_sPermession; } }
    #endregion

    #region Construct function.
    #endregion



    /// <summary>
    /// 制作“WCGGC2SDK_005_003_ReqPermessions”的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    public static WCGGC2SDK_005_003_ReqPermessions makeData(string _permession, int _callbackId)
    {
        WCGGC2SDK_005_003_ReqPermessions _thisObj = new WCGGC2SDK_005_003_ReqPermessions();
        // makeData takes the permission first and the callback id second, the reverse of the field
        // order. Both are stored unchecked, and a new object is always returned, never null.
        _thisObj._m_iCallbackId = _callbackId;
        _thisObj._m_sPermession = _permession;
        return _thisObj;
    }
}
