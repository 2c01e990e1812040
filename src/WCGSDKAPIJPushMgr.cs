/// <summary>
/// Keeps local push SDK state; tag and alias calls go straight to native without checking isInit.
/// </summary>
public class WCGSDKAPIJPushMgr : WCGSingleton<WCGSDKAPIJPushMgr>
{
    private bool _m_bIsInit;
    /// <summary>
    /// Left at its default of false until the native side reports its stop state.
    /// </summary>
    private bool _m_bIsOpenJPush;

    #region 构造函数

    public WCGSDKAPIJPushMgr()
    {
        _m_bIsInit = false;
    }

    #endregion

    #region 公有属性

    /// <summary>
    /// 是否进行过初始化
    /// </summary>
    public bool isInit
    {
        get
        {
            return _m_bIsInit;
        }
    }

    #endregion

    #region 公有方法

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public void initSDK()
    {
        // 请求初始化SDK
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqInitPushSDK(_onInitSDKSucCallBack);
    }

    /// <summary>
    /// 检查是否接收推送
    /// </summary>
    /// <returns></returns>
    public bool getIsOpenPush()
    {
        return _m_bIsOpenJPush;
    }

    /// <summary>
    /// 设置是否停止推送
    /// </summary>
    /// <param name="_isStop"></param>
    public void setIsPushStop(bool _isStop)
    {
        // 设置是否停止推送
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqSetPushStop(_isStop, _setIsPushStop);
    }

    /// <summary>
    /// 设置别名
    /// </summary>
    /// <param name="_alias"></param>
    public void setAlias(string _alias)
    {
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqSetAlias(_alias);
    }

    /// <summary>
    /// 设置标签
    /// </summary>
    /// <param name="_tag"></param>
    public void setTag(string _tag)
    {
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqSetTag(_tag);
    }

    /// <summary>
    /// 添加标签
    /// </summary>
    /// <param name="_tag"></param>
    public void addTag(string _tag)
    {
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqAddTag(_tag);
    }

    /// <summary>
    /// 删除标签
    /// </summary>
    /// <param name="_tag"></param>
    public void deleteTag(string _tag)
    {
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqDeleteTag(_tag);
    }

    /// <summary>
    /// 清除标签
    /// </summary>
    public void clearAllTag()
    {
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqClearAllTag();
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 初始化SDK成功回调
    /// </summary>
    private void _onInitSDKSucCallBack()
    {
        _m_bIsInit = true;
        // After init, the current stop state is read back so getIsOpenPush reflects the native
        // setting.
        WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.reqGetPushStop(_setIsPushStop);
    }

    /// <summary>
    /// 设置是否接收推送
    /// </summary>
    /// <param name="_isStop"></param>
    private void _setIsPushStop(bool _isStop)
    {
        // Stored inverted: stop true means push is not open.
        _m_bIsOpenJPush = ! _isStop;
    }

    #endregion
}
