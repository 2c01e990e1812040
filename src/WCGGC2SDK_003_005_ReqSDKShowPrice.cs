/// <summary>
/// 获取SDK上显示的价格数据的数据类.
/// </summary>
public class WCGGC2SDK_003_005_ReqSDKShowPrice
{
    #region Data member.
    string _m_sSDKGoodsId;
    #endregion

    #region Property.
    public string sdkGoodsId { get { return _m_sSDKGoodsId; } }
    #endregion

    #region Construct function.
    #endregion


    /// <summary>
    /// 制作“获取SDK上显示的价格数据”的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    /// <param name="_sdkGoodsId">SDK商品ID.</param>
    public static WCGGC2SDK_003_005_ReqSDKShowPrice makeData(string _sdkGoodsId)
    {
        // A null or empty goods id makes makeData return null with no log entry, so callers must
        // check the result before using it.
        if (string.IsNullOrEmpty(_sdkGoodsId))
        {
            return null;
        }

        WCGGC2SDK_003_005_ReqSDKShowPrice _thisObj = new WCGGC2SDK_003_005_ReqSDKShowPrice();
        // Otherwise the id is stored unchanged; it is the only value this request carries.
        _thisObj._m_sSDKGoodsId = _sdkGoodsId;

        return _thisObj;
    }
}
