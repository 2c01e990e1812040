/// <summary>
/// 获取当前存储信息的数据类.
/// </summary>
public class WCGGC2SDK_005_006_ReqStorageSizeByPath
{
    #region Data member.
    /// <summary>
    /// Set only by makeData.
    /// </summary>
    string _m_sPath;
    #endregion

    #region Property.
    public string path { get { return _m_sPath; } }
    #endregion

    #region Construct function.
    #endregion
    




    /// <summary>
    /// 制作“请求获存储信息“类型的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    public static WCGGC2SDK_005_006_ReqStorageSizeByPath makeData(string _path)
    {
        WCGGC2SDK_005_006_ReqStorageSizeByPath _thisObj = new WCGGC2SDK_005_006_ReqStorageSizeByPath();
        // The path is stored unchecked, so a null or empty path reaches the request as it is; a
        // new object is always returned, never null.
        _thisObj._m_sPath = _path;
        return _thisObj;
    }
}
