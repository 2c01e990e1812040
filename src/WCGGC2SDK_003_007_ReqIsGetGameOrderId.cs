/// <summary>
/// 询问游戏订单是否已经获得 数据.
/// </summary>
public class WCGGC2SDK_003_007_ReqIsGetGameOrderId
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    #endregion
}
