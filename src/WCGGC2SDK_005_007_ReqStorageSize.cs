/// <summary>
/// 获取当前存储信息的数据类.
/// </summary>
public class WCGGC2SDK_005_007_ReqStorageSize
{
    #region Data member.
    int _m_iTypeId;
    #endregion

    #region Property.
    public int typeId { get { return _m_iTypeId; } }
    #endregion

    #region Construct function.
    #endregion
    



    /// <summary>
    /// 制作“请求获存储信息“类型的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    public static WCGGC2SDK_005_007_ReqStorageSize makeData(EWCGStorageSizeType _type)
    {
        WCGGC2SDK_005_007_ReqStorageSize _thisObj = new WCGGC2SDK_005_007_ReqStorageSize();
        // The enum is stored as its underlying int. A cast value outside the defined members, such
        // as (EWCGStorageSizeType)99, passes through as 99.
        _thisObj._m_iTypeId = (int)_type;
        return _thisObj;
    }
}
