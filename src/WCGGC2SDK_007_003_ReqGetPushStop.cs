/// <summary>
/// 获取推送停用信息类.
/// </summary>
public class WCGGC2SDK_007_003_ReqGetPushStop
{
    #region Data member.
    #endregion

    #region Property.
    #endregion

    #region Construct function.
    /// <summary>
    /// The type has no fields, so this constructor is all it takes to build it.
    /// </summary>
    public WCGGC2SDK_007_003_ReqGetPushStop()
    {
        ;
    }
    #endregion
}
