/// <summary>
/// Raw事件BO类.
/// </summary>
public class WCGGC2SDK_008_004_ReqSharePlatformNum
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    #endregion
}
