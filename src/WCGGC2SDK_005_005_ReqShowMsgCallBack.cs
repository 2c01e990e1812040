/// <summary>
/// 显示新手回复建议信息回调数据类.
/// </summary>
public class WCGGC2SDK_005_005_ReqShowMsgCallBack
{
    #region Data member.
    int _m_iEventId;
    #endregion

    #region Property.
    public int eventId { get { return _m_iEventId; } }
    #endregion

    /// <summary>
    /// Wraps the event id unchanged; the method never returns null, and no other code in this class
    /// sets the field.
    /// </summary>
    public static WCGGC2SDK_005_005_ReqShowMsgCallBack makeData(int _eventId)
    {
        WCGGC2SDK_005_005_ReqShowMsgCallBack _thisObj = new WCGGC2SDK_005_005_ReqShowMsgCallBack();
        _thisObj._m_iEventId = _eventId;
        return _thisObj;
    }
}
