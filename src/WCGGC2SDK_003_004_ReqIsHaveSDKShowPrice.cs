/// <summary>
/// 监测SDK是否有价格数据的数据类.
/// </summary>
public class WCGGC2SDK_003_004_ReqIsHaveSDKShowPrice
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    #endregion
}
