/// <summary>
/// Raw事件BO类.
/// 不传值
/// </summary>
public class WCGGC2SDK_005_002_ReqReStartGame
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    #endregion
}
