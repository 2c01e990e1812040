/// <summary>
/// Raw事件BO类.
/// 不传值
/// </summary>
public class WCGGC2SDK_008_001_ReqIsEnableShare
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    #endregion
}
