/// <summary>
/// Raw事件BO类.
/// </summary>
public class WCGGC2SDK_008_005_ReqSharePlatformTypeByIndex
{
    #region Data member.
    int _m_iIndex;
    #endregion

    #region Property.
    public int index
    { get { return _m_iIndex; } }
    #endregion

    #region Construct function.
    #endregion


    /// <summary>
    /// 制作接入SDK分享平台类型类对象.
    /// </summary>
    /// <returns>返回创建好的对象.</returns>
    public static WCGGC2SDK_008_005_ReqSharePlatformTypeByIndex makeData(int _index)
    {
        WCGGC2SDK_008_005_ReqSharePlatformTypeByIndex _thisObj = new WCGGC2SDK_008_005_ReqSharePlatformTypeByIndex();
        // The index is stored without a range check, so a negative or too-large value reaches the
        // request unchanged; makeData always returns a new object.
        _thisObj._m_iIndex = _index;

        return _thisObj;
    }
}
