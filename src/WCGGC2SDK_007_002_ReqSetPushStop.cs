/// <summary>
/// 设置推送为停用状态类.
/// </summary>
public class WCGGC2SDK_007_002_ReqSetPushStop
{
    #region Data member.
    int _m_iIsStopPush;
    #endregion

    #region Property.
    /// <summary>
    /// 是否停用.
    /// </summary>
    public int isStopPush { get { return _m_iIsStopPush; } }
    #endregion

    #region Construct function.
    /// <summary>
    /// An instance made with this constructor alone keeps isStopPush at 0, the int default.
    /// </summary>
    public WCGGC2SDK_007_002_ReqSetPushStop()
    {
        ;
    }
    #endregion
    


    public static WCGGC2SDK_007_002_ReqSetPushStop makeData(bool _isStopPush)
    {
        WCGGC2SDK_007_002_ReqSetPushStop _thisObj = new WCGGC2SDK_007_002_ReqSetPushStop();
        // The bool becomes an int flag: true gives 1 and false gives 0.
        _thisObj._m_iIsStopPush = _isStopPush ? 1 : 0;
        return _thisObj;
    }
}
