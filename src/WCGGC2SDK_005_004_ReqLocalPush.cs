/// <summary>
/// 设置本地推送类型的数据类.
/// </summary>
public class WCGGC2SDK_005_004_ReqLocalPush
{
    #region Data member.
    /// <summary>
    /// All fields are private and filled only by makeDate from a WCGLocalPushObj.
    /// </summary>
    int _m_iPushId;
    string _m_sTitle;
    string _m_sContent;
    int _m_iHour;
    int _m_iMinute;
    int _m_iSecond;
    int _m_iIsRepeat;
    string _m_sRepeatTime;
    int _m_iIsPush;
    #endregion

    #region Property.
    /// <summary>
    /// 推送ID.
    /// </summary>
    public int pushId { get { return _m_iPushId; } }
    /// <summary>
    /// 推送标题.
    /// </summary>
    public string title { get { return _m_sTitle; } }
    /// <summary>
    /// 推送内容.
    /// </summary>
    public string content { get { return _m_sContent; } }
    /// <summary>
    /// 时.
    /// </summary>
    public int hour { get { return _m_iHour; } }
    /// <summary>
    /// 分.
    /// </summary>
    public int minute { get { return _m_iMinute; } }
    /// <summary>
    /// 秒.
    /// </summary>
    public int second { get { return _m_iSecond; } }
    /// <summary>
    /// 是否重复.
    /// </summary>
    public int isRepeat { get { return _m_iIsRepeat; } }
    /// <summary>
    /// 重复时间.
    /// </summary>
    public string repeatTime { get { return _m_sRepeatTime; } }
    /// <summary>
    /// 是否推送.
    /// </summary>
    public int isPush { get { return _m_iIsPush; } }
    #endregion

    #region Construct function.
    #endregion



    /// <summary>
    /// 制作“推送”的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    public static WCGGC2SDK_005_004_ReqLocalPush makeDate(WCGLocalPushObj _obj)
    {
        // A null push object yields null rather than an empty request.
        if (_obj == null)
        {
            return null;
        }

        WCGGC2SDK_005_004_ReqLocalPush _thisObj = new WCGGC2SDK_005_004_ReqLocalPush();
        _thisObj._m_iPushId = _obj.id;
        _thisObj._m_sTitle = _obj.title;
        _thisObj._m_sContent = _obj.content;
        // Only the time of day is taken from nextPushTime and its date is dropped, so 14:05:30 on
        // any day gives hour 14, minute 5 and second 30.
        _thisObj._m_iHour = _obj.nextPushTime.Hour;
        _thisObj._m_iMinute = _obj.nextPushTime.Minute;
        _thisObj._m_iSecond = _obj.nextPushTime.Second;
        // The bool is sent as an int flag: true is 1 and false is 0.
        _thisObj._m_iIsRepeat = (_obj.isRepeat) ? 1 : 0;
        // repeatSec is sent in its string form, so 3600 becomes "3600".
        _thisObj._m_sRepeatTime = _obj.repeatSec.ToString();
        // isPush is fixed at 1 for every request built here.
        _thisObj._m_iIsPush = 1;

        return _thisObj;
    }
}
